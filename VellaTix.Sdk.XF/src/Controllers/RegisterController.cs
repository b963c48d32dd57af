/*
 * Drives a registration screen. It exposes the commands the view binds to, and it enables the
 * register button only when the email is valid, a password is present and every required agreement
 * is checked. It then submits those values to the user manager. The constructor sets up one-shot
 * reactions to profile-ready and registration-completed events, fills in the password hint and
 * configures the social login models. RegisterAsync runs one call at a time under a semaphore. On
 * success it clears the cache, navigates, blanks the credentials and broadcasts "LogIn"; on
 * failure it clears only the password.
 */
using VellaTix.Sdk.Portable.Data;
using Belberel.Social.Abstractions.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using Belberel.Social.Abstractions.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.Controllers
{
	public class RegisterController : BaseController<RegisterModel>, IAuthHandler
	{
		protected readonly IAnalyticsService analyticsService;
		protected readonly IAlertService alertService;
		protected readonly AppSettings appSettings;
		protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
		protected readonly INavigationService navigationService;
		protected readonly ISettingsManager settingsManager;
		protected readonly Abstractions.AppStart.IStartActions startActions;
		protected readonly IClearCacheService clearCacheService;
		protected readonly IStartupPagesManager startupPagesManager;
		protected readonly IStringsService stringsService;
		protected readonly IUserAgreementService userAgreementService;
		protected readonly IUserManager userManager;
		protected readonly IAccountViewsService accountViewsService;
		protected readonly ISocialConfigurationManager socialConfigurationManager;
		private ICommand goToLoginPageCommand;
		private ICommand socialRegisterSuccessCommand;
		private ICommand socialLoginErrorCommand;
		private ICommand registerCommand;
		private ICommand inputChangedCommand;
		/// <summary>
		/// One holder at a time, so overlapping register taps run RegisterAsync one after another;
		/// every path through RegisterAsync releases it.
		/// </summary>
		protected readonly SemaphoreSlim registerSemaphore = new SemaphoreSlim(1, 1);

		public RegisterController(
			IAnalyticsService analyticsService,
			IAlertService alertService,
			AppSettings appSettings,
			IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
			INavigationService navigationService,
			ISettingsManager settingsManager,
			Abstractions.AppStart.IStartActions startActions,
			IClearCacheService clearCacheService,
			IStartupPagesManager startupPagesManager,
			IStringsService stringsService,
			IUserAgreementService userAgreementService,
			IUserManager userManager,
			IAccountViewsService accountViewsService,
			ISocialConfigurationManager socialConfigurationManager
		)
		{
			this.analyticsService = analyticsService;
			this.alertService = alertService;
			this.appSettings = appSettings;
			this.configurationContainer = configurationContainer;
			this.navigationService = navigationService;
			this.settingsManager = settingsManager;
			this.startActions = startActions;
			this.clearCacheService = clearCacheService;
			this.startupPagesManager = startupPagesManager;
			this.stringsService = stringsService;
			this.userAgreementService = userAgreementService;
			this.userManager = userManager;
			this.accountViewsService = accountViewsService;
			this.socialConfigurationManager = socialConfigurationManager;

			// The Where drops events that arrive while another controller is current, and Take(1)
			// ends each subscription after its first passing event, so each handler runs at most
			// once per controller instance.
			userManager.WhenUserProfileReady.Where(_ => navigationService.CurrentController == this)
				.Take(1).Subscribe(OnUserProfileReady);
			userManager.WhenRegistrationCompleted.Where(_ => navigationService.CurrentController == this)
				.Take(1).Subscribe(OnRegistrationCompleted);

			SetPasswordRequirementsInfo();
			SetCommands();
			SetSocialsConfiguration();
		}

		public ICommand GoToLoginPageCommand
		{
			get => goToLoginPageCommand;
			private set
			{
				// Assigning the same command instance again raises no change notification.
				if (Equals(goToLoginPageCommand, value)) return;
				goToLoginPageCommand = value;
				OnPropertyChanged(nameof(GoToLoginPageCommand));
			}
		}

		public ICommand SocialRegisterSuccessCommand
		{
			get => socialRegisterSuccessCommand;
			private set
			{
				if (Equals(socialRegisterSuccessCommand, value)) return;
				socialRegisterSuccessCommand = value;
				OnPropertyChanged(nameof(SocialRegisterSuccessCommand));
			}
		}

		public ICommand SocialLoginErrorCommand
		{
			get => socialLoginErrorCommand;
			private set
			{
				if (Equals(socialLoginErrorCommand, value)) return;
				socialLoginErrorCommand = value;
				OnPropertyChanged(nameof(SocialLoginErrorCommand));
			}
		}

		public ICommand RegisterCommand
		{
			get => registerCommand;
			private set
			{
				if (Equals(registerCommand, value)) return;
				registerCommand = value;
				OnPropertyChanged(nameof(RegisterCommand));
			}
		}

		public ICommand InputChangedCommand
		{
			get => inputChangedCommand;
			private set
			{
				if (Equals(inputChangedCommand, value)) return;
				inputChangedCommand = value;
				OnPropertyChanged(nameof(InputChangedCommand));
			}
		}

		public async Task DownloadAgreementsListAsync()
		{
			var agreements = await userAgreementService.GetAgreementsAsync("register-login-agreements");

			Model.AgreementsList = new ThreadSafeObservableCollection<AgreementModel>(agreements);
			// At least one Required agreement makes the description visible; the ?. and == true
			// turn a null list into false.
			Model.IsAgreementsDescriptionVisible = Model.AgreementsList?.Any(x => x.DefinitionRule == AgreementRule.Required) == true;
		}

		protected override void SetCommands()
		{
			base.SetCommands();

			GoToLoginPageCommand = new Command(async () => await accountViewsService.OpenLoginViewAsync());

		// Social registration counts in analytics with the same labels as email registration,
		// hands the container to "SocialLogIn" subscribers, then leaves the page.
		SocialRegisterSuccessCommand = new Command<SocialDataContainer> (async socialDataContainer =>
			{
				analyticsService.SendEvent("Button", "Click", "Register");
				MessagingCenter.Send(this, "SocialLogIn", socialDataContainer);
				
				await navigationService.GoBackAsync();
			});
			SocialLoginErrorCommand = new Command<SocialDataContainer>(async (SocialDataContainer socialDataContainer) =>
			{
				// The code in parentheses comes from the container and is empty when the container
				// is null; ConfigureAwait(false) lets the Sentry report continue off the UI
				// context.
				await alertService.DisplayAlertAsync(appSettings.AppName, $"{stringsService.Format("sdk.externalAuthenticationServiceNotAvailable")} ({socialDataContainer?.Code})", stringsService.Format("sdk.ok")).ConfigureAwait(false);
				await new SocialLoginException(socialDataContainer).SendToSentryAsync(Abstractions.Infrastructure.ErrorLevel.Error).ConfigureAwait(false);
			});

			RegisterCommand = new Command(async () =>
			{
				analyticsService.SendEvent("Button", "Click", "Register");
				await RegisterAsync();
			}, () => Model.IsRegisterButtonEnabled);

			// The view calls this on every input change, so the enabled state is recomputed from
			// the current email, password and agreements.
			InputChangedCommand = new Command(UpdateRegisterButtonEnabledState);
		}

		private void SetPasswordRequirementsInfo()
		{
			var passwordPolicyConfig = settingsManager.GetSetting<Dordenor.Video.Contracts.PasswordPolicyConfig>("Video.Users.PasswordPolicyConfig");
			// MinLength is passed as a named member of an anonymous object so the format string
			// can refer to it by name.
			Model.PasswordRequirementsInfo = stringsService.Format("sdk.passwordRequirementsMinLengthMobile", new { passwordPolicyConfig.MinLength });
		}

		private void SetSocialsConfiguration()
		{
			socialConfigurationManager.SetAppleSettings(Model.AppleLoginModel);
			socialConfigurationManager.SetGoogleSettings(Model.GoogleLoginModel);
			socialConfigurationManager.SetFacebookSettings(Model.FacebookLoginModel);
		}

		protected virtual async Task RegisterAsync()
		{
			await registerSemaphore.WaitAsync();

			// A tap that waited on the semaphore finds the button disabled or the user already
			// logged in after the first call, and returns here; this return is outside the try, so
			// the release must happen before it.
			if (!Model.IsRegisterButtonEnabled || userManager.IsLoggedIn)
			{
				registerSemaphore.Release();
				return;
			}

			try
			{
				// The indicator is shown first so the following state update disables the register
				// and social buttons for the duration of the request.
				Model.IsIndicatorVisible = true;
				UpdateRegisterButtonEnabledState();
				var agreementsDictionary = new Dictionary<string, bool>();
				// AgreementsList is non-null here, because the enabled check above fails for a
				// null list; a repeated codename keeps the last value.
				foreach (var agreement in Model.AgreementsList)
				{
					agreementsDictionary[agreement.DefinitionCodename] = agreement.AgreementValue;
				}
				var isSuccessState = await userManager.RegisterAsync(Model.Email, Model.Password, agreementsDictionary);
				if (isSuccessState)
				{
					// A configuration with the landing page enabled gets a full navigation reset;
					// otherwise the page is simply popped, and the cache is cleared before either
					// one.
					clearCacheService.ClearCacheBeforeResetNavigation();

					if(configurationContainer.Configuration.IsLandingPageEnabled)
					{
						await startActions.ResetNavigationAsync();
                    }
                    else
					{
						await navigationService.GoBackAsync();
					}

					Model.Email = null;
					Model.Password = null;

					// The sender is cast to IAuthHandler so that subscribers registered for that
					// sender type receive the message.
					MessagingCenter.Send(this as IAuthHandler, "LogIn");
				}
				else
				{
					analyticsService.SendEvent("Error", "Appeared", "Register");
					// The email stays and only the password is cleared, so the update in finally
					// leaves the button disabled until a new password is typed.
					Model.Password = string.Empty;
				}
			}
			finally
			{
				// These run also when RegisterAsync throws, so the indicator hides and the buttons
				// can be used again to retry.
				Model.IsIndicatorVisible = false;
				UpdateRegisterButtonEnabledState();
				registerSemaphore.Release();
			}
		}

		protected bool CheckIfEmailIsValid(string email)
		{

			// Null, empty or whitespace input is rejected before the regex runs.
			if (string.IsNullOrWhiteSpace(email)) return false;
			try
			{
				return Regex.IsMatch(email, @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$");
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// This is async void, so a failure in GoBackAsync cannot be observed by the event stream
		/// that invoked it.
		/// </summary>
		protected virtual async void OnRegistrationCompleted(RegisterResponse userProfile)
		{
            await navigationService.GoBackAsync();
        }

		private async void OnUserProfileReady(ProfilesContainer profilesContainer)
		{
			await startupPagesManager.ShowOnboardingAsync();
		}

		protected virtual void UpdateRegisterButtonEnabledState()
		{
			// All() is true for an empty set, so a list with no required agreements passes and
			// only a null list blocks. With two required agreements and one unchecked, the result
			// is false.
			var areRequiredAgreementsChecked = Model.AgreementsList?.Where(x => x.DefinitionRule == AgreementRule.Required).All(x => x.AgreementValue) == true;
			Model.IsRegisterButtonEnabled = !Model.IsIndicatorVisible &&
				CheckIfEmailIsValid(Model.Email) && !string.IsNullOrWhiteSpace(Model.Password) && areRequiredAgreementsChecked;
			// The social buttons depend only on the indicator; the Apple model's button state is
			// not changed here.
			Model.FacebookLoginModel.IsButtonEnabled = !Model.IsIndicatorVisible;
			Model.GoogleLoginModel.IsButtonEnabled = !Model.IsIndicatorVisible;
		}
	}
}
