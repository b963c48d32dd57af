/*
 * Drives a one-field edit page that changes either the display name or the postal code, as chosen
 * by InformationType. Setting that property picks the title, the placeholder and the keyboard
 * type, then loads the current value from the cached user profile, so the profile must be loaded
 * first. Saving writes the display name through the profile API or the postal code as a user
 * attribute. It then reloads the profile, broadcasts a settings-update message and goes back
 * unless the master-detail settings page is enabled.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Beltetec.XF.Models;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace Beltetec.XF.Controllers
{
	public class UserInfoChangeController : BaseController<UserInfoChangeModel>
	{
		/// <summary>
		/// Assigning the value the field already holds, including the enum default on a new
		/// controller, skips both title and data loading.
		/// </summary>
		public UserAdditionalInformationType InformationType
		{
			get => informationType;
			set
			{
				if (informationType == value)
					return;

				informationType = value;
				OnPropertyChanged();

				UpdateTitle(value);
				LoadData();
			}
		}

		public bool IsIos => Xamarin.Forms.Device.RuntimePlatform == Device.iOS;

		private readonly IStringsService stringsService;
		private readonly IKeyboardService keyboardService;
		private readonly IBelberelUserApiService belberelUserApiService;
		private readonly IUserManager userManager;
		private readonly INavigationService navigationService;
		private readonly IUserProfileApiService userProfileApiService;

		private UserAdditionalInformationType informationType;
		private readonly bool isMasterDetailSettingsPageEnabled;
		private bool isSavingData;

		/// <summary>
		/// Builds string keys prefixed with sdk. from the chosen type. A type not listed here
		/// leaves both keys empty, so the lookups use just sdk. and the keyboard setting stays as
		/// it was.
		/// </summary>
		private void UpdateTitle(UserAdditionalInformationType informationType)
		{
			var title = string.Empty;
			var placeholder = string.Empty;

			switch (informationType)
			{
				case UserAdditionalInformationType.NickName:
					title = "changeUserDisplayName";
					placeholder = "userDisplayName";
					Model.IsNumericKeyboard = false;
					break;
				case UserAdditionalInformationType.PostalCode:
					title = "changeUserPostalCode";
					placeholder = "billingPostalCode";
					Model.IsNumericKeyboard = true;
					break;
			}

			Model.Title = stringsService.Format($"sdk.{title}");
			Model.Placeholder = stringsService.Format($"sdk.{placeholder}");
		}

		public UserInfoChangeController(IStringsService stringsService, IKeyboardService keyboardService,
			IBelberelUserApiService belberelUserApiService, IUserManager userManager, INavigationService navigationService,
			IUserProfileApiService userProfileApiService)
		{
			this.stringsService = stringsService;
			this.keyboardService = keyboardService;
			this.belberelUserApiService = belberelUserApiService;
			this.userManager = userManager;
			this.navigationService = navigationService;
			this.userProfileApiService = userProfileApiService;

			isMasterDetailSettingsPageEnabled =
				Application.Current.Resources.TryGetResource<bool>("IsMasterDetailSettingsPageEnabled");
			
			SetCommands();
		}

		public ICommand SaveChangesCommand { get; private set; }

		protected override void SetCommands()
		{
			base.SetCommands();
			SaveChangesCommand = new Command(async () => { await SaveChangesActionAsync(); });
		}

		private void LoadData()
		{
			var userAttributes = userManager.UserProfile.Attributes;

			var value = string.Empty;

			switch (InformationType)
			{
				case UserAdditionalInformationType.NickName:
					value = userManager.UserProfile.DisplayName;
					break;
				case UserAdditionalInformationType.PostalCode:
					var valueExist = userAttributes.TryGetValue("User_Postal_Code", out var postalCode);
					// The five-character limit is set only in this branch; the nickname branch
					// leaves MaxCharacterNumber as it was.
					Model.MaxCharacterNumber = 5;
					// The attribute is cast rather than converted, so a stored value that is not a
					// string throws here.
					if (valueExist)
						value = (string) postalCode;
					break;
			}

			Model.Value = value;
		}

		private async Task SaveChangesActionAsync()
		{
			if (isSavingData)
				return;
			isSavingData = true;

			try
			{
				keyboardService.HideKeyboard();
				var value = Model.Value;

				switch (informationType)
				{
					case UserAdditionalInformationType.NickName:
						await SaveNickName().ConfigureAwait(false);
						break;
					case UserAdditionalInformationType.PostalCode:
						await SavePostalCode(value).ConfigureAwait(false);
						break;
				}

				// Reloading the profile lets later LoadData calls and other readers see the saved
				// value.
				await userManager.GetUserProfileAsync().ConfigureAwait(false);
				MessagingCenter.Instance.Send(this, "BeltetecUpdateAdditionalSetting");

				if (!isMasterDetailSettingsPageEnabled)
					await navigationService.GoBackAsync();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
			}
			finally
			{
				isSavingData = false;
			}
		}

		private async Task SavePostalCode(string value)
		{
			// Spaces are removed before sending, so "12 345" becomes "12345". A null Model.Value
			// throws here, and the exception ends in the catch of SaveChangesActionAsync.
			value = value.Replace(" ", "");
			await belberelUserApiService.SetUserAttributesAsync(new SetUserAttributesArgs {
					Attributes = new Dictionary<string, object> {{"User_Postal_Code", value}}
				})
				.ConfigureAwait(false);
		}

		/// <summary>
		/// SetUserData takes all four fields, so email, first name and last name are copied from
		/// the cached profile and only DisplayName changes.
		/// </summary>
		private async Task SaveNickName()
		{
			var profile = userManager.UserProfile;

			await userProfileApiService.SetUserData(new SetUserDataArgs {
				DisplayName = Model.Value,
				Email = profile.Email,
				FirstName = profile.FirstName,
				LastName = profile.LastName
			});
		}
	}
}
