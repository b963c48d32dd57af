/*
 * Shows a full-bleed portrait landing screen bound to a resolved view model; on iOS its main grid
 * is pulled up under the status bar, and the navigation bar is hidden on every appearance.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingPortraitPage : BaseContentPage
    {
        public LandingPortraitPage()
        {
            // Set before InitializeComponent so XAML bindings find the view model as they load.
            BindingContext = GetDependency<LandingPageViewModel>();
            InitializeComponent();
            AnalyticsPageName = "Landing screen";
            if (Device.RuntimePlatform == Device.iOS)
            {
                var statusBar = GetDependency<IStatusBarService>();
                // A negative top padding equal to the status bar height shifts content upward,
                // e.g. a 20-unit bar gives -20.
                MainGrid.Padding = new Thickness(0, -statusBar.GetStatusBarHeightInDIu(), 0, 0);
            }

            this.On<iOS>().SetUseSafeArea(false);


        }

        protected override void OnAppearing()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            base.OnAppearing();
        }
    }
}
