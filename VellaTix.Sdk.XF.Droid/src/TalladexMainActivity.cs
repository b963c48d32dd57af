using System.Globalization;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Autofac;
using Plugin.CurrentActivity;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace VellaTix.Sdk.XF.Droid
{
    /// <summary>
    /// The SDK's Forms activity the apps' main activities derive from: it hands the activity to
    /// Essentials and CurrentActivity, fixes the orientation per idiom and the app's culture.
    /// </summary>
    public class TalladexMainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Xamarin.Essentials.Platform.Init(this, bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
        }

        /// <summary>
        /// Back closes the popup on top (Rg.Plugins.Popup hears back only from the activity); with
        /// none shown, the pages handle it.
        /// </summary>
        public override void OnBackPressed() => Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);

        /// <summary>
        /// The activity handles its orientation changes itself (ConfigurationChanges), so it tells the
        /// screen service's listeners (the player's windowed and fullscreen modes) that the phone turned.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            AppContainer.Container.Resolve<IScreenService>().InvokeOnOrientationChange(this, new PageOrientationEventArgs(
                newConfig.Orientation == Orientation.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait));
        }

        /// <summary>
        /// Phones are held in portrait; tablets show the landscape pages and turn with the sensor
        /// between the two landscape sides.
        /// </summary>
        public void SetPhoneTabletOrientation()
        {
            RequestedOrientation = Device.Idiom == TargetIdiom.Phone
                ? ScreenOrientation.Portrait
                : ScreenOrientation.SensorLandscape;
        }

        /// <summary>
        /// Makes the device's culture the default of every thread, so text formatted off the UI
        /// thread uses the same language and formats.
        /// </summary>
        public void SetLocale()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;
        }
    }
}
