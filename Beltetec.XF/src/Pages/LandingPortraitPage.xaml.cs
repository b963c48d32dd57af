/*
 * Shows the portrait landing page, bound to a resolved landing controller, and on iOS draws its
 * main grid up under the status bar.
 */
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.Abstractions.Services;

namespace Beltetec.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LandingPortraitPage : BaseContentPage
	{
		public LandingPortraitPage()
		{
			BindingContext = GetDependency<LandingPageController>();

			InitializeComponent();
			
			AnalyticsPageName = "Landing screen";

			if (Device.RuntimePlatform == Device.iOS)
			{
				var statusBar = GetDependency<IStatusBarService>();
				// A 20-DIU status bar gives a top padding of -20, which pulls the grid up by that
				// height.
				MainGrid.Padding = new Thickness(0, -statusBar.GetStatusBarHeightInDIu(), 0, 0);
			}

			On<iOS>().SetUseSafeArea(false);
		}

		protected override void OnAppearing()
		{
			// Hides the navigation bar each time the page appears, before the base handler runs.
			Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
			base.OnAppearing();
		}
	}
}
