/*
 * Drives a page that edits the user's first and last name. The constructor fills the model from
 * the cached profile. Saving sends both names together with the display name and email copied from
 * the profile, then reloads the profile, broadcasts a settings-update message and goes back unless
 * the master-detail settings page is enabled.
 */
using VellaTix.Sdk.XF.Controllers;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using Beltetec.XF.Models;
using VellaTix.Sdk.XF.Extensions;
using System.Threading.Tasks;

namespace Beltetec.XF.Controllers
{
	public class UserNameChangeController : BaseController<UserNameChangeModel>
	{
		private readonly IStringsService stringsService;
		private readonly IKeyboardService keyboardService;
		private readonly IUserManager userManager;
		private readonly IUserProfileApiService userProfileApiService;
		private readonly INavigationService navigationService;
		private readonly bool isMasterDetailSettingsPageEnabled;

		private bool isSavingData;

		public UserNameChangeController(IStringsService stringsService, IKeyboardService keyboardService,
			IUserManager userManager, IUserProfileApiService userProfileApiService, INavigationService navigationService)
		{
			this.stringsService = stringsService;
			this.keyboardService = keyboardService;
			this.userManager = userManager;
			this.userProfileApiService = userProfileApiService;
			this.navigationService = navigationService;

			// Read once at construction, so a later change to this resource does not affect an
			// existing controller.
			isMasterDetailSettingsPageEnabled = Application.Current.Resources.TryGetResource<bool>("IsMasterDetailSettingsPageEnabled");

			SetCommands();
			// Data is loaded inside the constructor, so UserProfile must already be available when
			// the controller is created.
			LoadData();
		}

		public ICommand SaveChangesCommand { get; private set; }

		public bool IsIos => Device.RuntimePlatform == Device.iOS;

		protected override void SetCommands()
		{
			base.SetCommands();
			SaveChangesCommand = new Command(async () => { await SaveChangesActionAsync().ConfigureAwait(false); });
		}

		private async Task SaveChangesActionAsync()
		{
			// Ignores further taps while a save is running; the flag is cleared in finally whether
			// the save succeeds or fails.
			if (isSavingData)
				return;

			isSavingData = true;

			try
			{
				keyboardService.HideKeyboard();

				var profile = userManager.UserProfile;

				// SetUserData receives every field, so DisplayName and Email are taken from the
				// cached profile to keep them unchanged while only the names are replaced.
				await userProfileApiService.SetUserData(new SetUserDataArgs {
					DisplayName = profile.DisplayName,
					Email = profile.Email,
					FirstName = Model.FirstName,
					LastName = Model.LastName
				});

				await userManager.GetUserProfileAsync().ConfigureAwait(false);
				MessagingCenter.Instance.Send(this, "BeltetecUpdateAdditionalSetting");

				if (!isMasterDetailSettingsPageEnabled)
					await navigationService.GoBackAsync();
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
			}
			finally
			{
				isSavingData = false;
			}
		}

		private void LoadData()
		{
			Model.Title = stringsService.Format("sdk.changeUserName");
			Model.FirstName = userManager.UserProfile.FirstName;
			Model.LastName = userManager.UserProfile.LastName;
		}
	}
}
