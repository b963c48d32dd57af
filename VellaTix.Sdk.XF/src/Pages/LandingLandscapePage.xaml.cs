/*
 * Builds a full-screen landing page: it binds the landing view model, loads the XAML layout and,
 * on iOS, pulls the main grid up under the status bar with safe-area insets turned off. The
 * navigation bar is hidden each time the page appears.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.Resources;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingLandscapePage : BaseContentPage
    {
        public LandingLandscapePage()
        {
            BindingContext = GetDependency<ViewModels.LandingPageViewModel>();

            InitializeComponent();

            AnalyticsPageName = "Landing screen";
            
            if (Device.RuntimePlatform == Device.iOS)
            {
                var statusBarService = GetDependency<IStatusBarService>();
                // A negative top padding equal to the status bar height moves the content up by
                // that amount; a 20-unit bar gives a top padding of -20.
                MainGrid.Padding = new Thickness(0, -statusBarService.GetStatusBarHeightInDIu(), 0, 0);
            }
           
            // Safe area is off so iOS adds no inset of its own on top of the negative padding.
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }
        protected override void OnAppearing()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            
            base.OnAppearing();
        }
    }
}
