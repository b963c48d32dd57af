/*
 * Android entry activity that hosts the Xamarin.Forms app. It picks the toolbar and tab layouts,
 * runs the base activity and Forms setup, sets orientation, loads the VellaTix application and
 * then applies the vellatix theme.
 */
using VellaTix.Sdk.XF.Droid;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

using VellaTix.Portable;
using Android.Content;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using Dordenor.Sdk.XF.Droid.Infrastructure;

namespace VellaTix.App.XF.Droid
{
    /// <summary>
    /// SingleTask keeps a single instance. Listing orientation and screen size changes stops
    /// Android from recreating the activity on rotation. The intent filter opens it for VIEW links
    /// with this scheme and any host, including links from a browser.
    /// </summary>
    [Activity
        (
            MainLauncher = true,
            Name = "pl.dordenor.vellatix.MainActivity",
            LaunchMode = LaunchMode.SingleTask,
            ResizeableActivity = false,
            ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize
		)
    ]
    [IntentFilter
    (
        new[] { Intent.ActionView },
        DataScheme = "pl.dordenor.vellatix",
        DataHost = "*",
        Categories = new[]
        {
            Intent.CategoryDefault,
            Intent.CategoryBrowsable
        }
     )]
    public class MainActivity : TalladexMainActivity, IAnalyticsActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Set before base.OnCreate, since Forms reads these static layouts when it builds the
            // toolbar and tabs.
            global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            // Only phones get Tabbar; tablets and every other idiom get TabbarTablet.
            global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity.TabLayoutResource =
                global::Xamarin.Forms.Device.Idiom == global::Xamarin.Forms.TargetIdiom.Phone
                    ? Resource.Layout.Tabbar
                    : Resource.Layout.TabbarTablet;

            base.OnCreate(bundle);

            global::Xamarin.Forms.Forms.Init(this, bundle);

            base.SetPhoneTabletOrientation();

            base.LoadApplication(new VellaTixApp());
            this.SetTheme(Resource.Style.vellatix);
        }
    }
}
