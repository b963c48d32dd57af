/*
 * Shows a full-screen page for a blocked device, bound to a controller fetched through the base
 * page's dependency lookup; the page gets an analytics name only after the stored cookie-policy
 * consent is true.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockedDevicePage : BaseContentPage
    {
        public BlockedDevicePage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Setting the context before InitializeComponent gives the XAML bindings their source
            // as they load.
            BindingContext = GetDependency<BlockedDeviceController>();
            InitializeComponent();

            // A missing key reads as false, so analytics stays unnamed until consent is stored.
            if (Preferences.Get("hasUserAcceptedCookiePolicy", false))
            {
                AnalyticsPageName = $"Blocked device screen";
            }
            // Content extends under iOS notches and status bar; other platforms ignore this.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }

    }
}
