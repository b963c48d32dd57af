/*
 * Android activity that hosts the Xamarin.Forms application and can also be opened by browsable
 * view intents using its custom URI scheme with any host. OnCreate picks toolbar and tab layouts,
 * lets the base activity start, initializes Forms, then loads VelrazoApp.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using VellaTix.Sdk.XF.Droid;
using Xamarin.Forms;
using Velrazo.Mobile;

namespace Velrazo.Mobile.Droid
{
    [Activity(
        Label = "Velrazo.Mobile",
        MainLauncher = false,
        Icon = "@drawable/icon",
        LaunchMode = LaunchMode.SingleTask,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
        ResizeableActivity = false,
        Theme = "@style/VellaTixSplashTheme",
        Name = "pl.velrazo.promaxtv.MainActivity"
    )]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        DataHost = "*",
        DataScheme = "pl.velrazo.promaxtv",
        Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable } )]
    public class MainActivity : TalladexMainActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Static layout choices must be set before base.OnCreate, which builds the Forms
            // activity views.
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

            // Any idiom other than phone gets the tablet tab bar.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                Xamarin.Forms.Platform.Android.FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            }
            else
            {
                Xamarin.Forms.Platform.Android.FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar_tablet;
            }

            base.OnCreate(bundle);

            // Flags are only honoured when set before Forms.Init.
            Forms.SetFlags("FastRenderers_Experimental");
            Forms.Init(this, bundle);

            SetPhoneTabletOrientation();
            LoadApplication(new VelrazoApp());
        }
    }
}
