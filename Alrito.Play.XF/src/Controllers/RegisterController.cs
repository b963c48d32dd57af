/*
 * Backs a registration page. The constructor fills the model with the password hint, the social
 * sign-in sections and the member/non-member choice, and wires the commands. Input changes
 * recompute whether the register button is enabled. RegisterAsync sends the email, password,
 * member fields and agreement choices to the user manager, then navigates according to
 * configuration flags. Agreements must be loaded with DownloadAgreementsListAsync before the
 * button can enable, because the enablement check treats a missing list as not accepted. Two
 * one-shot subscriptions to user-manager streams react only while this controller is the current
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Alrito.Play.XF.Models;
using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.XF.Controllers;
using Dordenor.Video.Contracts;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Services;

using Belberel.Social.Abstractions.Data;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ProfilesContainer = VellaTix.Sdk.Abstractions.Data.ProfilesContainer;

namespace Alrito.Play.XF.Controllers
{
    public class RegisterController : BaseController<AlritoRegisterModel>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly INavigationService navigationService;
        private readonly ISettingsManager settingsManager;
        private readonly Dordenor.Sdk.Abstractions.AppStart.IStartActions startActions;
        private readonly IStartupPagesManager startupPagesManager;
        private readonly IStringsService stringsService;
        private readonly ITabbedPageManager tabbedPageManager;
        private readonly IUserAgreementService userAgreementService;
        private readonly IUserManager userManager;
        /// <summary>
        /// Count of one, so only one RegisterAsync runs at a time; a second tap waits, then fails
        /// the enabled check while the first is still in flight.
        /// </summary>
        private readonly SemaphoreSlim registerSemaphore = new SemaphoreSlim(1, 1);

        public RegisterController(IAnalyticsService analyticsService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            INavigationService navigationService,
            ISettingsManager settingsManager,
            Dordenor.Sdk.Abstractions.AppStart.IStartActions startActions,
            IStartupPagesManager startupPagesManager,
            IStringsService stringsService,
            ITabbedPageManager tabbedPageManager,
            IUserAgreementService userAgreementService,
            IUserManager userManager)
        {
            this.analyticsService = analyticsService;
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.settingsManager = settingsManager;
            this.startActions = startActions;
            this.startupPagesManager = startupPagesManager;
            this.stringsService = stringsService;
            this.tabbedPageManager = tabbedPageManager;
            this.userAgreementService = userAgreementService;
            this.userManager = userManager;

            // The Where clause ignores events while another controller is current. Take(1) ends
            // the subscription after the first matching event, so each handler runs at most once
            // per controller instance.
            this.userManager.WhenUserProfileReady
                .Where(_ => this.navigationService.CurrentController == this)
                .Take(1)
                .Subscribe(this.OnUserProfileReady);
            this.userManager.WhenRegistrationCompleted
                .Where(_ => this.navigationService.CurrentController == this)
                .Take(1)
                .Subscribe(this.OnRegistrationCommpleted);

            this.SetPasswordRequirementsInfo();
            this.SetCommands();
            this.SetAppleSettings();
            this.SetFacebookSettings();
            this.SetGoogleSettings();
            this.SetIsMemberOptionsList();
        }

        public ICommand GoToLoginPageCommand { get; private set; }

        public ICommand SocialRegisterSuccessCommand { get; private set; }

        public ICommand SocialLoginErrorCommand { get; private set; }

        public ICommand RegisterCommand { get; private set; }

        public ICommand InputChangedCommand { get; private set; }

        public ICommand IsMemberIosTapCommand { get; private set; }

        /// <summary>
        /// Fetches agreements under a fixed key. The description is shown only if at least one
        /// agreement has the Required rule; with an empty list, Any returns false and it stays
        /// hidden.
        /// </summary>
        public async Task DownloadAgreementsListAsync()
        {
            List<AgreementModel> list = await this.userAgreementService.GetAgreementsAsync("register-login-agreements");
            Model.AgreementsList = new VellaTix.Sdk.Abstractions.Data.ThreadSafeObservableCollection<AgreementModel>(list);
            Model.IsAgreementsDescriptionVisible = Model.AgreementsList?.Any(x =>
                x.DefinitionRule == VellaTix.Sdk.Abstractions.Contracts.Messages.AgreementRule.Required) == true;
        }


        /// <summary>
        /// Index 0 is the "not a member" option and hides the member section, while index 1 shows
        /// it. Any other index leaves visibility as it was but still selects that item.
        /// </summary>
        public void HandleItemTap(int index)
        {
            switch (index)
            {
                case 0:
                    Model.IsMemberSectionVisible = false;
                    break;
                case 1:
                    Model.IsMemberSectionVisible = true;
                    break;
            }

            // Every item is cleared first, so only the tapped item ends up selected, like a
            // single-choice group.
            foreach (var item in Model.IsMemberOptionsList)
            {
                item.IsSelected = false;
            }

            Model.IsMemberOptionsList[index].IsSelected = true;
        }


        protected override void SetCommands()
        {
            base.SetCommands();

            this.GoToLoginPageCommand = new Command(async () =>
            {
                await this.navigationService.NavigationPages.NavigateToAsync("Login");
            });

            // Hands the social data to whoever subscribes to the "SocialLogIn" message with this
            // controller as sender, then leaves the page.
            this.SocialRegisterSuccessCommand = new Command<SocialDataContainer>(
                async (SocialDataContainer socialDataContainer) =>
                {
                    analyticsService.SendEvent("Button", "Click", "Register");
                    MessagingCenter.Send(this, "SocialLogIn", socialDataContainer);
                    await navigationService.GoBackAsync();
                });

            this.SocialLoginErrorCommand = new Command<SocialDataContainer>(
                async (SocialDataContainer socialDataContainer) =>
                {
                    // Stays an empty string when Data is null, so the report always has a Service
                    // entry.
                    var service = string.Empty;
                    socialDataContainer.Data?.TryGetValue("Service", out service);

                    // The exception is never thrown; it only carries the message, service and
                    // error code to Sentry.
                    await new Exception(socialDataContainer.Message)
                    {
                        Data =
                        {
                            { "Service", service },
                            { "ErrorCode", socialDataContainer.Code }
                        }
                    }.SendToSentryAsync(ErrorLevel.Error);
                });

            // The CanExecute delegate reads the model flag, but RegisterAsync checks the flag
            // again itself, so a stale CanExecute result cannot start a registration with invalid
            // input.
            this.RegisterCommand = new Command(async () =>
            {
                analyticsService.SendEvent("Button", "Click", "Register");
                await this.RegisterAsync();
            }, () => Model.IsRegisterButtonEnabled);

            // Every input change recomputes button enablement from the current model values.
            this.InputChangedCommand = new Command(() => this.UpdateRegisterButtonEnabledState());

            IsMemberIosTapCommand = new Command<int>((int index) =>
            {
                HandleItemTap(index);
            });
        }

        private void SetPasswordRequirementsInfo()
        {
            // The anonymous object's MinLength property fills the matching placeholder in the
            // localized string.
            PasswordPolicyConfig passwordPolicyConfig = settingsManager.GetSetting<PasswordPolicyConfig>("Video.Users.PasswordPolicyConfig");
            Model.PasswordRequirementsInfo = stringsService.Format("sdk.passwordRequirementsMinLengthMobile", new { passwordPolicyConfig.MinLength });
        }


        private async Task RegisterAsync()
        {
            await this.registerSemaphore.WaitAsync();
            // This early return happens before the try block, so it releases the semaphore itself;
            // without that release, every later call would wait forever.
            if (!Model.IsRegisterButtonEnabled || this.userManager.IsLoggedIn)
            {
                this.registerSemaphore.Release();

                return;
            }

            try
            {
                // Showing the indicator and then recomputing state disables the register and
                // social buttons for the duration of the request.
                Model.IsIndicatorVisible = true;
                this.UpdateRegisterButtonEnabledState();
                Dictionary<string, bool> agreementsForRegisterRequest = new Dictionary<string, bool>();

                // Null member fields are sent as empty strings.
                Dictionary<string, string> customFields = new Dictionary<string, string>()
                {
                    { "User_MemberId", Model.MemberID ?? string.Empty },
                    { "User_MemberNumber", Model.MemberNumber ?? string.Empty }
                   

                };

                // Keyed by codename, so if two agreements share a codename, the later one wins.
                foreach (AgreementModel agreement in Model.AgreementsList)
                {
                    agreementsForRegisterRequest[agreement.DefinitionCodename] = agreement.AgreementValue;
                }

                if (await this.userManager.RegisterAsync(Model.Email, Model.Password, agreementsForRegisterRequest,
                    customFields))
                {
                    if (configurationContainer.Configuration.IsInAppPurchasesEnabled)
                    {
                        await this.navigationService.NavigationPages.NavigateToAsync("PriceList");

                        // Removes stack index 1 twice, dropping the two entries just above index
                        // 0. For example, [A, B, C, PriceList] becomes [A, PriceList].
                        Enumerable.Range(0, 2).ForEach(_ =>
                        {
                            this.navigationService.NavigationPages.RemoveFromNavigationStack(1);
                        });
                    }
                    else if (configurationContainer.Configuration.IsLandingPageEnabled)
                    {
                        await startActions.ResetNavigationAsync();
                    }
                    else
                    {
                        await this.navigationService.GoBackAsync();
                    }

                    // Credentials and member fields are cleared only on success.
                    Model.Email = null;
                    Model.Password = null;
                    Model.MemberID = null;
                    Model.MemberNumber = null;

                    // This is async void, so tab and toolbar updates run without being awaited and
                    // without blocking the finally block.
                    this.UpdatePagesOnTabbedHome();
                }
                else
                {
                    analyticsService.SendEvent("Error", "Appeared", "Register");
                    // On failure, only the password is cleared; the email and member fields stay
                    // so the user can retry.
                    Model.Password = string.Empty;
                }
            }
            finally
            {
                // Inside finally: if registration throws, the indicator still hides and the
                // buttons can be used again to retry.
                Model.IsIndicatorVisible = false;
                this.UpdateRegisterButtonEnabledState();
                this.registerSemaphore.Release();
            }
        }

        private bool CheckIfEmailIsValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            try
            {
                return System.Text.RegularExpressions.Regex.IsMatch(email,
                    @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only reached for the first completion while this controller is current. When in-app
        /// purchases are on, the page stays, since RegisterAsync handles that navigation.
        /// </summary>
        private async void OnRegistrationCommpleted(RegisterResponse userProfile)
        {
            if (!configurationContainer.Configuration.IsInAppPurchasesEnabled)
            {
                await this.navigationService.GoBackAsync();
            }
        }

        private async void OnUserProfileReady(ProfilesContainer profilesContainer)
        {
            await this.startupPagesManager.ShowOnboardingAsync();
        }

        private async void UpdatePagesOnTabbedHome()
        {
            await this.tabbedPageManager.UpdateTabsAsync();
            this.tabbedPageManager.UpdateToolbar();
        }

        /// <summary>
        /// Recomputes the enabled state of all sign-up buttons from the current model values.
        /// </summary>
        private void UpdateRegisterButtonEnabledState()
        {
            // True when MemberID and MemberNumber are both blank or both filled. For example, an
            // ID of "123" with a blank number gives false and disables the button.
            var checkBoxedAgreementsAreMissing = (string.IsNullOrWhiteSpace(Model.MemberID) &&
                                                  string.IsNullOrWhiteSpace(Model.MemberNumber)) ||
                                                 (!string.IsNullOrWhiteSpace(Model.MemberID) &&
                                                  !string.IsNullOrWhiteSpace(Model.MemberNumber));

            // A null list gives false. A list with no Required items gives true, because All over
            // an empty sequence is true.
            bool requiredAgreementsIsAccepted = Model.AgreementsList?
                .Where(x => x.DefinitionRule == VellaTix.Sdk.Abstractions.Contracts.Messages.AgreementRule.Required)
                .All(x => x.AgreementValue) == true;

            Model.IsRegisterButtonEnabled =
                !Model.IsIndicatorVisible &&
                CheckIfEmailIsValid(Model.Email) && !string.IsNullOrWhiteSpace(Model.Password) &&
                requiredAgreementsIsAccepted && checkBoxedAgreementsAreMissing;
            // Social buttons depend only on the indicator, not on the form fields.
            Model.FacebookLoginModel.IsButtonEnabled = !Model.IsIndicatorVisible;
            Model.GoogleLoginModel.IsButtonEnabled = !Model.IsIndicatorVisible;
        }

        private void SetAppleSettings()
        {
            // Apple sign-in appears only on iOS 13 or later, and only when the setting is on; the
            // setting defaults to false.
            if (Device.RuntimePlatform == Device.iOS && Xamarin.Essentials.DeviceInfo.Version.Major >= 13)
            {
                Model.AppleLoginModel.IsSectionVisible = settingsManager.GetSetting<bool>("VellaTix.General.AppleLoginEnabled", false);
            }
            else
            {
                Model.AppleLoginModel.IsSectionVisible = false;
            }
        }

        private void SetFacebookSettings()
        {
            Model.FacebookLoginModel.IsSectionVisible = settingsManager.GetSetting<bool>("VellaTix.General.FacebookLoginEnabled", false);
            // The default splits into ["public_profile", "email"], with spaces around commas
            // trimmed. A null setting leaves Permissions null.
            string facebookGraphUrlScopeElement = settingsManager.GetSetting<string>("Authentication.External.FacebookGraphUrlScopeElement", "public_profile,email");
            Model.FacebookLoginModel.Permissions = facebookGraphUrlScopeElement?.Split(',').Select(s => s.Trim()).ToArray();
        }

        private void SetGoogleSettings()
        {
            Model.GoogleLoginModel.IsSectionVisible = settingsManager.GetSetting<bool>("VellaTix.General.GoogleLoginEnabled", false);

            // With no config, both client ids stay unset. The iOS client id is read only when a
            // platform entry under "ios" exists.
            var googleConfig = settingsManager.GetSetting<Belberel.Social.XF.Data.GoogleConfig>("Authentication.External.DefaultGoogleConfig");
            if (googleConfig != null)
            {
                Model.GoogleLoginModel.ServerClientId = googleConfig.ClientId;

                Belberel.Social.XF.Data.GooglePlatformConfig googlePlatformConfig = null;
                if (googleConfig.Platforms?.TryGetValue("ios", out googlePlatformConfig) == true)
                {
                    Model.GoogleLoginModel.IosClientId = googlePlatformConfig?.ClientId;
                }
            }
        }

        private void SetIsMemberOptionsList()
        {
            // The indices match HandleItemTap's switch, and the "not a member" option starts
            // selected.
            Model.IsMemberOptionsList = new ThreadSafeObservableCollection<IsMemberChangeItem>()
            {
                new IsMemberChangeItem()
                {
                    Index = 0,
                    Name = stringsService.Format("sdk.memberIsNotMember"),
                    IsSelected = true
                },

                new IsMemberChangeItem()
                {
                    Index = 1,
                    Name = stringsService.Format("sdk.memberIsMember")
                }
            };
        }
    }
}
