/*
 * Checks a new PIN locally against the model's required length, then sends the old and new PIN to
 * the user API. The check runs on each change to the new PIN and again before saving. A successful
 * save shows a localized toast and goes back; a refused one shows a fixed localized failure text,
 * not the server's message.
 */
using System.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Changes the user's parental PIN: the current PIN and a new one of ValidPinLength digits
    /// are sent to the user service; success shows a toast and goes back, a refusal shows why.
    /// </summary>
    public class PinChangeController : BaseController<PinChangeModel>
    {
        private readonly IBelberelUserApiService userApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IUserManager userManager;
        private readonly IStringsService stringsService;
        private readonly IToastService toastService;
        private readonly INavigationService navigationService;

        public PinChangeController(
            IBelberelUserApiService userApiService,
            IResponseHandler responseHandler,
            IUserManager userManager,
            IStringsService stringsService,
            IToastService toastService,
            INavigationService navigationService)
        {
            this.userApiService = userApiService;
            this.responseHandler = responseHandler;
            this.userManager = userManager;
            this.stringsService = stringsService;
            this.toastService = toastService;
            this.navigationService = navigationService;

            // Without a user profile, the account counts as local.
            Model.IsLocalAccount = userManager.UserProfile?.IsLocalAccount ?? true;
            SetCommands();
        }

        public ICommand SaveChangesCommand { get; private set; }

        public ICommand NewPinTextChangedCommand { get; private set; }

        public ICommand ShowNewPinCommand { get; private set; }

        /// <summary>
        /// Forwards to the model and raises the change on the controller, so bindings to this
        /// property see the toggle.
        /// </summary>
        public bool IsNewPinVisible
        {
            get => Model.IsNewPinVisible;
            set
            {
                Model.IsNewPinVisible = value;
                OnPropertyChanged();
            }
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            NewPinTextChangedCommand = new Command(ValidateNewPin);
            ShowNewPinCommand = new Command(() => IsNewPinVisible = !IsNewPinVisible);
            SaveChangesCommand = new Command(async () =>
            {
                ValidateNewPin();
                // Only the new PIN is checked locally; the old PIN is sent as typed, even when
                // empty, and the service judges it.
                if (!Model.IsNewPinValid || IsDataLoadingActive)
                {
                    return;
                }

                StartDataLoad();
                var response = await userApiService.UpdateUserPinCodeAsync(new UpdateUserPinCodeArgs
                {
                    OldPin = Model.OldPin,
                    NewPin = Model.NewPin
                });
                // Loading ends before the response is handled, so the guard above allows a new
                // attempt while the toast or navigation runs.
                FinishDataLoad();

                await responseHandler.HandleAsync(response, async () =>
                {
                    toastService.ShowToast(stringsService.Format("sdk.pinSuccessfullySaved"));
                    await navigationService.GoBackAsync();
                }, () =>
                {
                    Model.ValidationMessage = stringsService.Format("sdk.pinChangeFailed");
                    return System.Threading.Tasks.Task.CompletedTask;
                });
            }, () => !IsDataLoadingActive);
        }

        private void ValidateNewPin()
        {
            var pin = Model.NewPin ?? string.Empty;
            // Example: with ValidPinLength 4, 1234 passes while 123 and 12a4 fail; char.IsDigit
            // also accepts non-ASCII decimal digits.
            Model.IsNewPinValid = pin.Length == Model.ValidPinLength && pin.All(char.IsDigit);
            // Empty input clears the message instead of showing an error.
            Model.ValidationMessage = pin.Length == 0 || Model.IsNewPinValid ? string.Empty : stringsService.Format("sdk.pinIsNotValid");
        }
    }
}
