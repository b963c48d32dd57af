/*
 * Shows a full-screen landing page in landscape, bound to a controller obtained through dependency
 * lookup and labelled for analytics; on iOS its content is pulled up under the status bar.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace Beltetec.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Pages\\LandingLandscapePage.xaml")]
    public partial class LandingLandscapePage : BaseContentPage
    {
        public LandingLandscapePage()
        {
            BindingContext = GetDependency<LandingPageController>();
            InitializeComponent();

            AnalyticsPageName = "Landing screen";

            if(Device.RuntimePlatform == Device.iOS)
            {
                var statusBarService = GetDependency<IStatusBarService>();
                // Negative top padding shifts the grid upward by the status bar height; a 20-unit
                // bar gives Thickness(0, -20, 0, 0).
                MainGrid.Padding = new Thickness(0, -statusBarService.GetStatusBarHeightInDIu(), 0, 0);
            }
            
            // Safe-area insets are turned off so iOS adds no padding of its own alongside that
            // offset.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }

        protected override void OnAppearing()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            base.OnAppearing();
        }
    }
}
