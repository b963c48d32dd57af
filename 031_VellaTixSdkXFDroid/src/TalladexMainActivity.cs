using System.Globalization;
using Android.Content.PM;
using Android.OS;
using Plugin.CurrentActivity;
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
