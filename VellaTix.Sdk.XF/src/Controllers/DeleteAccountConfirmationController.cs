/*
 * Backs the screen where users confirm their identity before deleting the account, either with
 * login and password or through an Apple, Google or Facebook sign-in. Both paths end in the same
 * verification call, and only a successful check navigates to the DeleteAccount page. A failed
 * social sign-in shows an alert and reports the error instead. The constructor builds the
 * commands, hands the model's social login models to the configuration manager, and then ties the
 * model's enable flag to the check command.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class DeleteAccountConfirmationController : BaseController<DeleteAccountConfirmationModel>
    {
        private readonly INavigationService navigationService;
        private readonly ISocialConfigurationManager socialConfigurationManager;
        private readonly IUserManager userManager;
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;
        private readonly AppSettings appSettings;
        /// <summary>
        /// These fields back the bindable command properties below. Each setter raises
        /// PropertyChanged only when a different instance is assigned.
        /// </summary>
        private ICommand checkCommand;
        private ICommand socialLoginSuccessCommand;
        private ICommand socialLoginErrorCommand;

        public DeleteAccountConfirmationController(INavigationService navigationService, IAlertService alertService, AppSettings appSettings, ISocialConfigurationManager socialConfigurationManager, IUserManager userManager, IStringsService stringsService) : base()
        {
            this.appSettings = appSettings;
            this.alertService = alertService;
            this.navigationService = navigationService;
            this.socialConfigurationManager = socialConfigurationManager;
            this.userManager = userManager;
            this.stringsService = stringsService;

            SetCommands();
            SetSocialsConfiguration();
            // A bound button re-queries CanExecute only when CanExecuteChanged fires, so every
            // change of IsCheckButtonEnabled triggers ChangeCanExecute. If the command is not a
            // Xamarin.Forms Command, the cast yields null and nothing is raised. The subscription
            // follows SetCommands, so CheckCommand already exists when it first fires.
            Model.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Model.IsCheckButtonEnabled))
                    (CheckCommand as Command)?.ChangeCanExecute();
            };
        }

        public ICommand CheckCommand
        {
            get => checkCommand;
            private set
            {
                if (Equals(checkCommand, value))
                    return;
                checkCommand = value;
                OnPropertyChanged(nameof(CheckCommand));
            }
        }

        public ICommand SocialLoginSuccessCommand
        {
            get => socialLoginSuccessCommand;
            private set
            {
                if (Equals(socialLoginSuccessCommand, value))
                    return;
                socialLoginSuccessCommand = value;
                OnPropertyChanged(nameof(SocialLoginSuccessCommand));
            }
        }

        public ICommand SocialLoginErrorCommand
        {
            get => socialLoginErrorCommand;
            private set
            {
                if (Equals(socialLoginErrorCommand, value))
                    return;
                socialLoginErrorCommand = value;
                OnPropertyChanged(nameof(SocialLoginErrorCommand));
            }
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            // Sends the login and password held in the model when the command runs. The command
            // can execute only while Model.IsCheckButtonEnabled is true.
            CheckCommand = new Command(async () =>
            {
                await VerifyUserAsync(Model.Login, Model.Password);
            },
            () => Model.IsCheckButtonEnabled);

            // A social sign-in supplies no credentials, only the provider's data dictionary, so
            // empty strings are passed for login and password.
            SocialLoginSuccessCommand = new Command<SocialDataContainer>(async socialDataContainer =>
            {
                await VerifyUserAsync(string.Empty, string.Empty, socialDataContainer.Data);
            });

            SocialLoginErrorCommand = new Command<SocialDataContainer>(async socialDataContainer =>
            {
                // The provider's code is appended in parentheses; a null container leaves the
                // parentheses empty. The error is sent to Sentry only after the awaited alert call
                // returns.
                await alertService.DisplayAlertAsync(appSettings.AppName,
                                                     $"{stringsService.Format("sdk.externalAuthenticationServiceNotAvailable")} ({socialDataContainer?.Code})",
                                                     stringsService.Format("sdk.ok"))
                    .ConfigureAwait(false);

                await new SocialLoginException(socialDataContainer).SendToSentryAsync()
                    .ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Delegates the check to the user manager together with any social data. On a false result
        /// the method returns without navigating or showing anything.
        /// </summary>
        private async Task VerifyUserAsync(string login, string password, Dictionary<string, string> additionalInfo = null)
        {
            var authenticationSucceeded = await userManager.VerifyUserByCurrentAuthenticationAsync(login, password, additionalInfo);

            if (authenticationSucceeded)
                await navigationService.NavigationPages.NavigateToAsync("DeleteAccount").ConfigureAwait(false);
        }

        /// <summary>
        /// Passes each provider's login model from Model to the configuration manager. It runs
        /// once, from the constructor, after the commands are created.
        /// </summary>
        private void SetSocialsConfiguration()
        {
            socialConfigurationManager.SetAppleSettings(Model.AppleLoginModel);
            socialConfigurationManager.SetGoogleSettings(Model.GoogleLoginModel);
            socialConfigurationManager.SetFacebookSettings(Model.FacebookLoginModel);
        }
    }
}
