/*
 * Binds the page to a controller from GetDependency and, once the controller reports its data
 * loaded, fills RadioGroup with the model's items on the main thread.
 */
using System.Linq;
using Beltetec.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Essentials;

namespace Beltetec.XF.Pages
{
	public partial class UserFavoriteCategoryChangeAndroidPage : BaseContentPage, IRemoveCastFromNavigation
	{
		private readonly UserFavoriteCategoryChangeController controller;

		public UserFavoriteCategoryChangeAndroidPage()
		{
			InitializeComponent();
			AnalyticsPageName = "User favorite category change page";

			controller = GetDependency<UserFavoriteCategoryChangeController>();
			// The controller calls this when loading finishes.
			controller.DataLoaded = CreateContent;
			BindingContext = controller;
		}

		private void CreateContent()
		{
			// UI controls must be updated on the main thread.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				// ToList hands the control a new list.
				RadioGroup.ItemsSource = controller.Model.Items.ToList();
			});
		}
	}
}
