/*
 * Enables the send button from the e-mail text and, on tap, asks the account API for a password
 * reset. The enabled flag is kept by a handler on the model's PropertyChanged, attached in the
 * constructor, so it follows every change to Email. When the response handler runs the first
 * delegate, an information alert is awaited and then the page goes back.
 */
using System.ComponentModel;
using System.Windows.Input;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Asks the backend to send a password-reset message to the e-mail typed; on success the
    /// user is told so and taken back to the login page.
    /// </summary>
    public class PasswordResetController : BaseController<PasswordResetModel>
    {
        private readonly IVellaTixAccountApiService accountApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;
        private readonly INavigationService navigationService;

        public PasswordResetController(
            IVellaTixAccountApiService accountApiService,
            IResponseHandler responseHandler,
            IAlertService alertService,
            IStringsService stringsService,
            INavigationService navigationService)
        {
            this.accountApiService = accountApiService;
            this.responseHandler = responseHandler;
            this.alertService = alertService;
            this.stringsService = stringsService;
            this.navigationService = navigationService;

            // Attached before any input arrives, so the flag is correct from the first edit.
            Model.PropertyChanged += OnModelPropertyChanged;
            SetCommands();
        }


        public ICommand PasswordResetCommand { get; private set; }

        protected override void SetCommands()
        {
            base.SetCommands();

            PasswordResetCommand = new Command(async () =>
            {
                // Both the flag and the indicator are checked again, so a repeated tap during a
                // request does nothing.
                if (!Model.IsSendMessageButtonEnabled || IsLoadingIndicatorVisible)
                {
                    return;
                }

                IsLoadingIndicatorVisible = true;
                // Email cannot be null here because the enabled flag requires non-blank text;
                // surrounding spaces are trimmed before sending.
                var response = await accountApiService.RequestPasswordReset(new VellaTixRequestLocalPasswordResetArgs { Email = Model.Email.Trim() });
                // The indicator is hidden before the response is handled, for failure responses as
                // well as successes.
                IsLoadingIndicatorVisible = false;

                await responseHandler.HandleAsync(response, async () =>
                {
                    await alertService.DisplayInfoAlertAsync(stringsService.Format("sdk.forgotPassword"), stringsService.Format("sdk.forgotPasswordInfo"), stringsService.Format("sdk.ok"));
                    await navigationService.GoBackAsync();
                });
            });
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PasswordResetModel.Email))
            {
                // Any non-blank text that contains @ enables sending; for example, a@ passes.
                Model.IsSendMessageButtonEnabled = !string.IsNullOrWhiteSpace(Model.Email) && Model.Email.Contains("@");
            }
        }
    }
}
