/*
 * Binds the page to a UserCityChangeController resolved through GetDependency and gives it two
 * callbacks, one showing or hiding the OtherCity view and one scrolling to it.
 */
using Beltetec.XF.Controllers;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UserCityChangeIosPage : BaseContentPage, IRemoveCastFromNavigation
	{
		private readonly UserCityChangeController controller;

		public UserCityChangeIosPage()
		{
			InitializeComponent();

			AnalyticsPageName = "User city change page";

			controller = GetDependency<UserCityChangeController>();
			controller.SelectOtherAction = SelectOtherAction;
			controller.ScrollToOther = ScrollToOther;

			BindingContext = controller;
		}

		private void SelectOtherAction(bool isVisible)
		{
			OtherCity.IsVisible = isVisible;
		}

		private void ScrollToOther()
		{
			// The task is not awaited, so this returns before the animated scroll ends.
			ScrollView.ScrollToAsync(OtherCity, ScrollToPosition.End, true);
		}
	}
}
