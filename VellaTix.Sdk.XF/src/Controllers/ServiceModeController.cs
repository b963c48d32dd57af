/*
 * Backs a service-mode page whose title and description depend on whether the service reports
 * configuration mode. A hidden gesture of seven quick taps on the debug command marks the session
 * as super user and continues to the main page. Sending the app to sleep closes it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.AppStart;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Controllers
{
	public class ServiceModeController : BaseController, IControllerState
	{
		private readonly IStartActions startActions;
		private readonly IBootstrapData bootstrapData;
		private readonly ISystemService systemService;
		private readonly bool isConfigurationMode;
		private readonly IServiceModeService serviceModeService;
		private readonly IServerTime serverTime;

		private string title;
		private string description;
		private ICommand enableDebugModeCommand;
		/// <summary>
		/// Each tap that comes less than numberOfSecondsForLastTap seconds after the previous one
		/// raises the count; a slower tap restarts it at 1.
		/// </summary>
		private int numberOfTaps = 1;
		private const int numberOfSecondsForLastTap = 3;
		/// <summary>
		/// Starting at MinValue makes the gap for the first tap huge, so that tap always counts as
		/// 1.
		/// </summary>
		private DateTimeOffset lastSystemCommandTapTime = DateTimeOffset.MinValue;

		public ServiceModeController(
			IStartActions startActions,
			IBootstrapData bootstrapData,
			IStringsService stringsService,
			IServiceModeService serviceModeService,
			ISystemService systemService,
			IServerTime serverTime
		)
		{
			this.startActions = startActions;
			this.bootstrapData = bootstrapData;
			this.serviceModeService = serviceModeService;
			this.systemService = systemService;
			this.serverTime = serverTime;

			// The mode is read once here, so the title and description do not change for the life
			// of this controller.
			isConfigurationMode = this.serviceModeService.CheckIsInConfigurationMode();

			SetCommands();

			if (isConfigurationMode)
			{
				Title = stringsService.Format("sdk.serviceConfigurationTitle");
				Description = stringsService.Format("sdk.serviceConfigurationInfo");
			}
			else
			{
				Title = stringsService.Format("sdk.serviceUnavailableTitle");
				Description = stringsService.Format("sdk.serviceUnavailableInfo");
			}
		}

		public string Title
		{
			get => title;
			set
			{
				if (string.Equals(title, value, StringComparison.Ordinal)) return;
				title = value;
				OnPropertyChanged(nameof(Title));
			}
		}

		public string Description
		{
			get => description;
			set
			{
				if (string.Equals(description, value, StringComparison.Ordinal)) return;

				description = value;
				OnPropertyChanged(nameof(Description));
			}
		}

		public ICommand EnableDebugModeCommand
		{
			get => enableDebugModeCommand;
			private set
			{
				if (Equals(enableDebugModeCommand, value)) return;
				enableDebugModeCommand = value;
				OnPropertyChanged(nameof(EnableDebugModeCommand));
			}
		}

		protected override void SetCommands()
		{
			base.SetCommands();
			EnableDebugModeCommand = new Command(EnableDebugMode);

		}
		public async Task ContinueToMainPageAsync()
		{
			await startActions.ContinueToMainPageAsync();
		}

		private async void EnableDebugMode()
		{
			var lastTapTime = serverTime.Now;
			// Example: taps at 0, 1, 2, 3, 4, 5 and 6 seconds give counts 1 through 7, and the
			// seventh triggers super-user mode; a 3-second pause anywhere resets the count to 1.
			if ((lastTapTime - lastSystemCommandTapTime).TotalSeconds < numberOfSecondsForLastTap)
			{
				numberOfTaps++;
			}
			else
			{
				numberOfTaps = 1;
			}

			lastSystemCommandTapTime = lastTapTime;

			// The count is not reset after the threshold, so each further quick tap sets the flag
			// and continues to the main page again.
			if (numberOfTaps >= 7)
			{
				bootstrapData.IsSuperUser = true;
				await ContinueToMainPageAsync();
			}
		}

		public void OnSleep()
		{
			// Closing the app is queued onto the main thread rather than run on the thread that
			// delivered the sleep event.
			Device.BeginInvokeOnMainThread(() =>
			{
				systemService.CloseApp();
			});
		}

		public void OnResume()
		{
		}
	}
}
