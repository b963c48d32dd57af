using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Infrastructure;
using VellaTix.Sdk.XF.Navigation;
using VellaTix.Sdk.XF.Pages;
using Xunit;

namespace Tests.XFServices
{
    /// <summary>
    /// Page keys as the navigation resolves them ("Settings", "Landing" ...) from the SDK's page
    /// classes, for the device BootstrapXF configures.
    /// </summary>
    public class PagesManagerTests
    {
        [Fact]
        public void PageKeysResolveToThePagesOfTheDevice()
        {
            try
            {
                CheckPageKeys();
            }
            finally
            {
                // DeviceConfiguration is static: leave the Android phone other tests assume.
                DeviceConfiguration.SetConfiguration(DevicePlatform.Android, DeviceIdiom.Phone);
            }
        }

        private static void CheckPageKeys()
        {
            DeviceConfiguration.SetConfiguration(DevicePlatform.Android, DeviceIdiom.Phone);
            var phone = new PagesManager();
            phone.RegisterPages(typeof(PagesManager).Assembly);

            Assert.Equal(typeof(SettingsAndroidPage), phone.Pages["Settings"]);
            Assert.Equal(typeof(AgreementsAndroidPage), phone.Pages["Agreements"]);
            Assert.Equal(typeof(PasswordChangeAndroidPage), phone.Pages["PasswordChange"]);
            Assert.Equal(typeof(LandingPortraitPage), phone.Pages["Landing"]);
            Assert.Equal(typeof(LoginPage), phone.Pages["Login"]);
            Assert.Equal(typeof(TabbedHomePage), phone.Pages["TabbedHome"]);
            Assert.Equal(typeof(SettingsIosPortraitPage), phone.Pages["SettingsIosPortrait"]);

            // On iOS the iOS variants take the same keys; the exact names stay as they are.
            DeviceConfiguration.SetConfiguration(DevicePlatform.iOS, DeviceIdiom.Phone);
            var iosPhone = new PagesManager();
            iosPhone.RegisterPages(typeof(PagesManager).Assembly);

            Assert.Equal(typeof(PasswordChangeIosPage), iosPhone.Pages["PasswordChange"]);
            Assert.Equal(typeof(SettingsIosPortraitPage), iosPhone.Pages["Settings"]);
            Assert.Equal(typeof(PasswordChangeAndroidPage), iosPhone.Pages["PasswordChangeAndroid"]);

            DeviceConfiguration.SetConfiguration(DevicePlatform.Android, DeviceIdiom.Tablet);
            var tablet = new PagesManager();
            tablet.RegisterPages(typeof(PagesManager).Assembly);

            Assert.Equal(typeof(LandingLandscapePage), tablet.Pages["Landing"]);
            Assert.Equal(typeof(SettingsAndroidPage), tablet.Pages["Settings"]);

            // An app's own page registered after the SDK takes the SDK page's key.
            tablet.RegisterPages(typeof(PagesManagerTests).Assembly);
            Assert.Equal(typeof(AppPages.LoginPage), tablet.Pages["Login"]);
        }
    }
}

namespace Tests.XFServices.AppPages
{
    public class LoginPage : Xamarin.Forms.ContentPage
    {
    }
}
