/*
 * Base Android application that registers itself as its own activity lifecycle listener in
 * OnCreate. Only activity creation does any work: when the created activity implements
 * IAnalyticsActivity, it stores a Firebase Analytics instance in a static field of
 * DroidAnalyticsService. The other callbacks are empty virtual hooks for derived applications.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Dordenor.Sdk.Lib.Droid.Services.Implementations;
using Dordenor.Sdk.XF.Droid.Infrastructure;
using Firebase.Analytics;

namespace Dordenor.Sdk.XF.Droid
{
    /// <summary>
    /// The SDK's Android application the apps' applications derive from. It follows the
    /// activities' lifecycle: an <see cref="IAnalyticsActivity"/> gives the analytics service its
    /// Firebase instance.
    /// </summary>
    public class DordenorSdkXfDroidApp : Application, IActivityLifecycleCallbacks
    {
        /// <summary>
        /// This (IntPtr, JniHandleOwnership) constructor is the one the Xamarin.Android runtime
        /// calls to build the managed peer of the Java application object.
        /// </summary>
        public DordenorSdkXfDroidApp(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Callbacks arrive only for activity events that happen after this registration.
            RegisterActivityLifecycleCallbacks(this);
        }

        public virtual void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // Each later IAnalyticsActivity creation overwrites the static instance; a derived app
            // that overrides this method must call base to keep that behaviour.
            if (activity is IAnalyticsActivity)
                DroidAnalyticsService.FirebaseInstance = FirebaseAnalytics.GetInstance(activity);
        }

        public virtual void OnActivityStarted(Activity activity) { }

        public virtual void OnActivityResumed(Activity activity) { }

        public virtual void OnActivityPaused(Activity activity) { }

        public virtual void OnActivityStopped(Activity activity) { }

        public virtual void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        public virtual void OnActivityDestroyed(Activity activity) { }
    }
}
