/*
 * Runs e-mail/password and social sign-in through the user manager, then decides where the app
 * goes next. Both the login command and the SocialLogIn message from RegisterController end in
 * LoginAsync, which a semaphore limits to one run at a time. UpdateLoginButtonEnabledState
 * recomputes the button's flag after each text change, on appearing and around each attempt, and
 * the command's CanExecute reads that flag. The fields and the two main methods are protected, and
 * the methods virtual, so subclasses can change the flow.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Belberel.Social.Abstractions.Data;
using Belberel.Social.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Login with e-mail and password. After a successful login the app goes back to where the
    /// login was opened from (or restarts its start pages when a guest starts on the landing or
    /// login page), tells the listeners ("LogIn") and shows the agreements the profile still
    /// needs. A social sign-up on the register page opened from here ("SocialLogIn") signs in the
    /// same way with the service's account data.
    /// </summary>
    public class LoginController : BaseController<LoginModel>, IAuthHandler
    {
        protected readonly IUserManager userManager;
        protected readonly INavigationService navigationService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly Abstractions.AppStart.IStartActions startActions;
        protected readonly IStartupPagesManager startupPagesManager;
        /// <summary>
        /// Initial and maximum count are both 1, so this is a binary gate; WaitAsync(0) below tests
        /// it without waiting.
        /// </summary>
        private readonly SemaphoreSlim loginSemaphore = new SemaphoreSlim(1, 1);

        public LoginController(
            IUserManager userManager,
            INavigationService navigationService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            Abstractions.AppStart.IStartActions startActions,
            IStartupPagesManager startupPagesManager)
        {
            this.userManager = userManager;
            this.navigationService = navigationService;
            this.configurationContainer = configurationContainer;
            this.startActions = startActions;
            this.startupPagesManager = startupPagesManager;

            SetCommands();
            // Subscribed with this controller as subscriber; the payload's Data carries the social
            // account fields that LoginAsync passes to AuthenticateAsync.
            MessagingCenter.Subscribe<RegisterController, SocialDataContainer>(this, "SocialLogIn", async (_, social) => await LoginAsync(social.Data));
        }

        public ICommand LoginCommand { get; private set; }

        public ICommand TextChangedCommand { get; private set; }

        public ICommand OpenForgetPasswordPageCommand { get; private set; }

        public ICommand OpenJoinUsPageCommand { get; private set; }

        public ICommand GoToSystemPageCommand { get; private set; }

        public void OnAppearing()
        {
            Model.IsIndicatorVisible = false;
            // Join-us visibility follows IsRegisterEnabled and is read again each time the page
            // appears.
            Model.IsJoinUsVisible = configurationContainer.Configuration.IsRegisterEnabled;
            UpdateLoginButtonEnabledState();
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            LoginCommand = new Command(async () => await LoginAsync(), () => Model.IsLoginButtonEnabled);
            TextChangedCommand = new Command(UpdateLoginButtonEnabledState);
            OpenForgetPasswordPageCommand = new Command(async () => await navigationService.NavigationPages.NavigateToAsync("PasswordReset"));
            OpenJoinUsPageCommand = new Command(async () => await navigationService.NavigationPages.NavigateToAsync("Register"));
            GoToSystemPageCommand = new Command(async () => await navigationService.NavigationPages.NavigateToAsync("System"));
        }

        protected virtual async Task LoginAsync(IDictionary<string, string> socialData = null)
        {
            // One login at a time: a second tap while the request runs does nothing.
            if (!await loginSemaphore.WaitAsync(0))
            {
                return;
            }

            try
            {
                // && binds tighter than ||, so this reads as (no social data and button disabled)
                // or already logged in. A social login therefore ignores the button state, and any
                // attempt is skipped once a user is signed in.
                if (socialData == null && !Model.IsLoginButtonEnabled || userManager.IsLoggedIn)
                {
                    return;
                }

                // The indicator is shown first, so the recompute that follows disables the button
                // for the whole request.
                Model.IsIndicatorVisible = true;
                UpdateLoginButtonEnabledState();

                // Social sign-in passes empty credentials plus the account data instead; the typed
                // login is trimmed, the password is not.
                var authenticated = socialData == null
                    ? await userManager.AuthenticateAsync(Model.Login?.Trim(), Model.Password, null, true)
                    : await userManager.AuthenticateAsync(string.Empty, string.Empty, socialData, true);
                if (authenticated)
                {
                    // The password is cleared from the model once the user is signed in.
                    Model.Password = null;

                    var configuration = configurationContainer.Configuration;
                    // Either flag rebuilds navigation from the start; with both flags off the app
                    // goes back one page.
                    if (configuration.IsLandingPageEnabled || configuration.LoginScreenOnStartEnabled)
                    {
                        await startActions.ResetNavigationAsync();
                    }
                    else
                    {
                        await navigationService.GoBackAsync();
                    }

                    // Listeners are told after navigation, and the agreements come last, on top of
                    // the destination page.
                    MessagingCenter.Send<IAuthHandler>(this, "LogIn");
                    await startupPagesManager.ShowAgreementsAsync();
                }
                else
                {
                    // A failed attempt empties the password but keeps the login, so a retry needs
                    // only the password.
                    Model.Password = string.Empty;
                }
            }
            finally
            {
                // This runs on every exit after the gate is taken, including the early return and
                // exceptions, so the indicator is cleared and the semaphore is released.
                Model.IsIndicatorVisible = false;
                UpdateLoginButtonEnabledState();
                loginSemaphore.Release();
            }
        }

        protected virtual void UpdateLoginButtonEnabledState()
        {
            // Hidden fields count as satisfied. Example: a login is typed and the password field
            // is visible but empty, so the button is disabled; once a password is typed and the
            // custom field is hidden, it is enabled.
            Model.IsLoginButtonEnabled = !Model.IsIndicatorVisible
                && !string.IsNullOrWhiteSpace(Model.Login)
                && (!Model.IsPasswordVisible || !string.IsNullOrEmpty(Model.Password))
                && (!Model.IsCustomFieldVisible || !string.IsNullOrWhiteSpace(Model.CustomField));
            (LoginCommand as Command)?.ChangeCanExecute();
        }
    }
}
