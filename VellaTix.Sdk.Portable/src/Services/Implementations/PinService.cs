/*
 * Wraps the user PIN endpoints of the Belberel user API. Each method sends its request, passes the
 * raw response to the shared response handler with success and failure callbacks, and turns the
 * outcome into a bool. Setting a PIN is silent, updating always ends with a toast, and a failed
 * validation shows an alert before returning.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PinService : IPinService
    {
        private readonly IBelberelUserApiService belberelUserApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IAlertService alertService;
        private readonly AppSettings appSettings;
        private readonly IStringsService stringsService;
        private readonly IToastService toastService;

        public PinService(IBelberelUserApiService belberelUserApiService,
                          IResponseHandler responseHandler,
                          IAlertService alertService,
                          AppSettings appSettings,
                          IStringsService stringsService,
                          IToastService toastService)
        {
            this.belberelUserApiService = belberelUserApiService;
            this.responseHandler = responseHandler;
            this.alertService = alertService;
            this.appSettings = appSettings;
            this.stringsService = stringsService;
            this.toastService = toastService;
        }

        public async Task<bool> SetUserPinAsync(string pin)
        {
            // Stays false unless the response handler invokes the success callback, so any
            // response that does not reach that callback reports false.
            var result = false;

            var apiResponseWrapper = await belberelUserApiService.SetUserPinCodeAsync(new SetUserPinCodeArgs
            {
                Pin = pin,
            });

            await responseHandler.HandleAsync<SetUserPinCodeResponse>(
                apiResponseWrapper,
                () =>
                {
                    result = true;
                });

            return result;
        }

        public async Task<bool> UpdateUserPinAsync(string oldPin, string newPin)
        {
            var result = false;

            var response = await belberelUserApiService.UpdateUserPinCodeAsync(new UpdateUserPinCodeArgs
            {
                OldPin = oldPin,
                NewPin = newPin,
            });
            // Starts as the success text and is only overwritten by the failure callback, so the
            // single toast after the handler shows one text either way.
            var text = "sdk.pinSuccessfullySaved";
            await responseHandler.HandleAsync<UpdateUserPinCodeResponse>(
                response,
                () =>
                {
                    result = true;
                },
                () =>
                {
                    text = "sdk.pinChangeFailed";
                    // A result code of 10601 picks a more specific message key than the general
                    // change-failed text. Any other code, or a missing result, keeps the general
                    // text.
                    if (response.ApiResponse?.Result?.Code == 10601)
                    {
                        text = "sdk.pin_is_not_valid";
                    }
                });

            // Runs whether or not the update succeeded, once the handler has finished choosing the
            // text.
            toastService.ShowToast(stringsService.Format(text), ToastLength.Long);

            return result;
        }

        public async Task<bool> ValidateUserPinAsync(string pin)
        {
            var result = false;

            var response = await belberelUserApiService.ValidateUserPinCodeAsync(new ValidateUserPinCodeArgs { Pin = pin });
            await responseHandler.HandleAsync<ValidateUserPinCodeResponse>(response,
                async () =>
                {
                    result = true;
                    await Task.FromResult(0);
                },
                async () =>
                {
                    // Failure feedback comes from this alert, titled with the app name. The method
                    // then returns false, leaving callers to decide whether to ask again.
                    await alertService.DisplayAlertAsync(appSettings.AppName, stringsService.Format("sdk.pinIsNotValid"), stringsService.Format("sdk.ok"));
                });

            return result;
        }
    }
}
