/*
 * Checks a new password locally against a policy read once from settings, and sends the old and
 * new passwords to the account API only when that check passes. The check runs on each text change
 * and again before saving, and sets both the validity flag and the message under the field. On a
 * successful response the user manager stores the new password, both fields are cleared and the
 * page closes.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dordenor.Video.Contracts;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Changes the signed-in user's password: the new one must meet the operator's password
    /// policy (setting "Video.Users.PasswordPolicyConfig"); the account service checks the
    /// current one. Success keeps the new one in the saved credentials and goes back; a refusal shows the server's message.
    /// </summary>
    public class PasswordChangeController : BaseController<PasswordChangeModel>
    {
        private readonly IVellaTixAccountApiService accountApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IStringsService stringsService;
        private readonly INavigationService navigationService;
        private readonly IUserManager userManager;
        private readonly PasswordPolicyConfig passwordPolicy;

        public PasswordChangeController(
            IVellaTixAccountApiService accountApiService,
            IResponseHandler responseHandler,
            IUserManager userManager,
            ISettingsManager settingsManager,
            IStringsService stringsService,
            INavigationService navigationService)
        {
            this.accountApiService = accountApiService;
            this.responseHandler = responseHandler;
            this.stringsService = stringsService;
            this.navigationService = navigationService;
            this.userManager = userManager;

            // A missing setting falls back to an empty policy; the validation below replaces its
            // null limits with defaults.
            passwordPolicy = settingsManager.GetSetting<PasswordPolicyConfig>("Video.Users.PasswordPolicyConfig") ?? new PasswordPolicyConfig();
            // Without a profile, the account is treated as local.
            Model.IsLocalAccount = userManager.UserProfile?.IsLocalAccount ?? true;
            // The description is built once, with 0 when the policy sets no minimum length, and is
            // reused as the message for an invalid password.
            Model.PasswordChangeDescription = stringsService.Format("sdk.passwordRequirementsMinLengthMobile", new { MinLength = passwordPolicy.MinLength ?? 0 });
            SetCommands();
        }

        public ICommand SaveChangesCommand { get; private set; }

        public ICommand NewPasswordTextChangedCommand { get; private set; }

        public ICommand ShowNewPasswordCommand { get; private set; }

        public ICommand ShowOldPasswordCommand { get; private set; }

        /// <summary>
        /// Wraps the model flag and raises the change on the controller itself, so bindings to this
        /// property see the toggle.
        /// </summary>
        public bool IsNewPasswordVisible
        {
            get => Model.IsNewPasswordVisible;
            set
            {
                Model.IsNewPasswordVisible = value;
                OnPropertyChanged();
            }
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            NewPasswordTextChangedCommand = new Command(ValidateNewPassword);
            ShowNewPasswordCommand = new Command(() => IsNewPasswordVisible = !IsNewPasswordVisible);
            ShowOldPasswordCommand = new Command(() => Model.IsOldPasswordVisible = !Model.IsOldPasswordVisible);
            SaveChangesCommand = new Command(async () =>
            {
                ValidateNewPassword();
                // IsDataLoadingActive blocks a second save while a request runs; an empty current
                // password is rejected with no message.
                if (!Model.IsNewPasswordValid || string.IsNullOrEmpty(Model.OldPassword) || IsDataLoadingActive)
                {
                    return;
                }

                StartDataLoad();
                var response = await accountApiService.ChangeUserPasswordAsync(new LocalChangePasswordArgs
                {
                    OldPassword = Model.OldPassword,
                    NewPassword = Model.NewPassword
                });
                FinishDataLoad();

                await responseHandler.HandleAsync(response, async () =>
                {
                    // The new password is read from the model, so the credentials are updated
                    // before the fields are cleared.
                    await userManager.UpdateUserPasswordAsync(Model.NewPassword);
                    Model.OldPassword = null;
                    Model.NewPassword = null;
                    await navigationService.GoBackAsync();
                }, () =>
                {
                    // The second delegate shows the server's MessageDetails; a missing Result sets
                    // the message to null.
                    Model.ValidationMessage = response.ApiResponse?.Result?.MessageDetails;
                    return Task.CompletedTask;
                });
            }, () => !IsDataLoadingActive);
        }

        private void ValidateNewPassword()
        {
            var password = Model.NewPassword ?? string.Empty;
            // Unset limits mean at least one character and no minimum of digits or letters.
            // Example: MinLength 8 and MinDigitsRequired 1, so abcdefg1 passes and abcdefgh fails.
            // char.IsDigit and char.IsLetter count Unicode characters, not only ASCII.
            Model.IsNewPasswordValid = password.Length >= (passwordPolicy.MinLength ?? 1)
                && password.Count(char.IsDigit) >= (passwordPolicy.MinDigitsRequired ?? 0)
                && password.Count(char.IsLetter) >= (passwordPolicy.MinLettersRequired ?? 0);
            // An empty field shows no message, so the error appears only once typing starts.
            Model.ValidationMessage = password.Length == 0 || Model.IsNewPasswordValid ? string.Empty : Model.PasswordChangeDescription;
        }
    }
}
