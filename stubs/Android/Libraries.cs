// Stand-ins for Android-only libraries the project calls: Plugin.CurrentActivity (the current
// activity, tracked through the application's lifecycle callbacks), Firebase.Analytics (keeps the
// events it is given), Xamarin.Android.Net.AndroidClientHandler (sends through .NET's handler after
// the SetupRequest hook; a failed connection is a WebException, as on Android) and MSAL's Android-only AuthenticationContinuationHelper.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        static readonly Lazy<ICurrentActivity> s_current = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation());
        public static ICurrentActivity Current => s_current.Value;
    }

    /// <summary>Follows the activities of the application: the last resumed or created one is current.</summary>
    internal sealed class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, IActivityLifecycleCallbacks
    {
        WeakReference<Activity> activity;
        Application registered;

        public Activity Activity
        {
            get => activity != null && activity.TryGetTarget(out var a) ? a : null;
            set => activity = value == null ? null : new WeakReference<Activity>(value);
        }

        public void Init(Application application)
        {
            if (registered == application)
                return;
            registered = application;
            application.RegisterActivityLifecycleCallbacks(this);
        }

        public void Init(Activity activity, Bundle bundle)
        {
            Init(activity.Application);
            Activity = activity;
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Activity = activity;
        public void OnActivityResumed(Activity activity) => Activity = activity;
        public void OnActivityStarted(Activity activity) { }
        public void OnActivityPaused(Activity activity) { }
        public void OnActivityStopped(Activity activity) { }
        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        public void OnActivityDestroyed(Activity activity)
        {
            if (Activity == activity)
                Activity = null;
        }
    }
}

namespace Firebase.Analytics
{
    /// <summary>Analytics: the events, screens and user id it is given are kept in order.</summary>
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static FirebaseAnalytics s_instance;
        readonly List<string> log = new List<string>();

        public static FirebaseAnalytics GetInstance(Context context) => s_instance ??= new FirebaseAnalytics();

        public string UserId { get; private set; }

        public void LogEvent(string name, Bundle parameters) => Add("event " + name + " " + parameters);

        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride) => Add("screen " + screenName + " " + screenClassOverride);

        public void SetUserId(string id)
        {
            UserId = id;
            Add("user " + id);
        }

        void Add(string entry)
        {
            lock (log) log.Add(entry);
        }
    }
}

namespace Xamarin.Android.Net
{
    /// <summary>Sends requests with .NET's handler (which honours the device's proxy setting), after
    /// giving SetupRequest the connection it would configure.</summary>
    public class AndroidClientHandler : HttpClientHandler
    {
        protected virtual Task SetupRequest(HttpRequestMessage request, Java.Net.HttpURLConnection conn) => Task.CompletedTask;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Java.Net.HttpURLConnection connection = request.RequestUri?.Scheme == Uri.UriSchemeHttps
                ? new Javax.Net.Ssl.HttpsURLConnection()
                : new Java.Net.HttpURLConnection();
            await SetupRequest(request, connection).ConfigureAwait(false);
            try
            {
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException ex) when (ex.InnerException is System.Net.Sockets.SocketException)
            {
                // Android's handler reports a connection that can't be made as a WebException.
                throw new System.Net.WebException(ex.Message, ex, System.Net.WebExceptionStatus.ConnectFailure, null);
            }
        }
    }
}

namespace Microsoft.Identity.Client
{
    /// <summary>MSAL's Android hook for an activity result: no interactive sign-in waits for one here.</summary>
    public static class AuthenticationContinuationHelper
    {
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data) { }
    }
}

namespace Xamarin.Essentials
{
    /// <summary>Essentials' Android platform part: the current activity, followed through the
    /// application's lifecycle callbacks once Init has been called, and the application context.</summary>
    public static class Platform
    {
        static readonly Plugin.CurrentActivity.ICurrentActivity s_tracker = new Plugin.CurrentActivity.CurrentActivityImplementation();

        public static Activity CurrentActivity => s_tracker.Activity;

        public static Context AppContext => Application.Context;

        public static void Init(Activity activity, Bundle bundle) => s_tracker.Init(activity, bundle);
    }
}
