/*
 * Builds a fullscreen player page whose continue-watching label is localized and sized per
 * platform, and whose options icon's tap is bound to an OptionsCommand. On iOS it also subscribes
 * to popup-closed notifications and toggles home-indicator auto-hide on the current page each
 * time. Dispose releases that subscription once.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.Page;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class FullscreenPlayerPage : BaseContentPage
	{
		private readonly INavigationService navigationService;
		/// <summary>
		/// Stays null on non-iOS platforms, which is why Dispose uses a null-conditional call.
		/// </summary>
		private readonly IDisposable subscription;
		private bool disposed;

		public FullscreenPlayerPage()
		{
			InitializeComponent();

			var strings = GetDependency<IStringsService>();
			navigationService = GetDependency<INavigationService>();

			ContinueWatchingLabel.Text = strings.Format("sdk.continueWatching");
			ContinueWatchingLabel.FontSize = 17;

			OptionsIcon.TapCommandParameter = OptionsIcon;
			// The binding path resolves against the page's BindingContext, and the icon itself is
			// passed as the command parameter.
			OptionsIcon.SetBinding(IconWithLabelControl.TapCommandProperty, nameof(Controllers.TalladexPlayerController.OptionsCommand));

			if (Device.RuntimePlatform == "iOS")
			{
				subscription = navigationService.NavigationPopups.WhenPageClosed
					.Subscribe(WhenPageClosed);
			}
			else if (Device.RuntimePlatform == "Android")
			{
				// Upper-cases the text localized above, so it runs after Format.
				ContinueWatchingLabel.Text = ContinueWatchingLabel.Text.ToUpper();
				ContinueWatchingLabel.FontSize = 14;
			}
		}

		/// <summary>
		/// Turns auto-hide off, then back on after a short delay, reading CurrentPage afresh at
		/// each step.
		/// </summary>
		private async void WhenPageClosed(Page page)
		{
			navigationService.CurrentPage.On<iOS>()
				.SetPrefersHomeIndicatorAutoHidden(false);

			await Task.Delay(17);

			navigationService.CurrentPage.On<iOS>()
				.SetPrefersHomeIndicatorAutoHidden(true);
		}

		protected override void Dispose(bool disposing)
		{
			// Makes any repeated Dispose call a no-op.
			if (disposed) { return; }
			disposed = true;

			if (disposing)
			{
				subscription?.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
