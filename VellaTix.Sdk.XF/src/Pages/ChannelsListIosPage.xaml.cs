/*
 * Sets up an iOS channel list screen, titled from the app's "Strings" resource and bound to a
 * ChannelsListController seeded with the given channels. The back button is hidden while the page
 * is shown.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChannelsListIosPage : BaseContentPage
	{
		public ChannelsListIosPage(IList<Abstractions.LiveData.AssetLiveData> inputChannels)
		{
			NavigationPage.SetHasBackButton(this, false);

			// If the resource is not an IStringsService, the cast yields null and the next line
			// throws.
			var stringsService = Application.Current.Resources["Strings"] as IStringsService;
			Title = stringsService.Format("sdk.channelsList");

			InitializeComponent();

			AnalyticsPageName = "Channels list screen";

			var controller = GetDependency<ChannelsListController>();
			// The channels are passed in before the controller becomes the binding context.
			controller.SetParameter(inputChannels);
			BindingContext = controller;

			Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);
		}

		protected override void OnDisappearing()
		{
			// Restores the back button that the constructor turned off.
			NavigationPage.SetHasBackButton(this, true);

			base.OnDisappearing();
		}
	}
}
