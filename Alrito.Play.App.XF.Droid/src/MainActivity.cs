/*
 * Android activity that hosts the Forms app. It opens links that use the custom URL scheme, keeps
 * one instance through SingleTask, and passes activity results to the MSAL sign-in continuation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Dordenor.Sdk.XF.Droid.Infrastructure;
using Xamarin.Forms;
using VellaTix.Sdk.XF.Droid;
using Dordenor.Sdk.Lib.Droid.Infrastructure;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Microsoft.Identity.Client;

namespace Alrito.Play.App.XF.Droid
{
    /// <summary>
    /// Screen-size and orientation changes are handled by the running activity instead of
    /// recreating it.
    /// </summary>
    [Activity(MainLauncher = false, LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, ResizeableActivity = false)]
    [IntentFilter(actions: new[] { "android.intent.action.VIEW" },
      DataScheme = "pt.alritoplay.ott", DataHost = "*",
      Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" })]
    public class MainActivity : TalladexMainActivity, IAnalyticsActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            
            // The phone tab layout is used only for the Phone idiom; tablets and every other idiom
            // get the tablet layout.
            if (Device.Idiom == TargetIdiom.Phone)
                FormsAppCompatActivity.TabLayoutResource = Resource.Layout.TabLayout;
            else
                FormsAppCompatActivity.TabLayoutResource = Resource.Layout.TabLayoutTablet;

            // The static layout resources are assigned before base.OnCreate so they are in place
            // before any Forms page is built.
            base.OnCreate(bundle);

            Forms.Init(this, bundle);
            SetPhoneTabletOrientation();

            SetLocale();

            // Must come after Forms.Init; the new app's OnStart then runs the bootstrap.
            LoadApplication(new AlritoPlayApp());
        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
           // Lets an interactive MSAL sign-in that returned through this activity continue its
           // pending authentication.
           AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(requestCode, resultCode, data);
        }
    }
}
