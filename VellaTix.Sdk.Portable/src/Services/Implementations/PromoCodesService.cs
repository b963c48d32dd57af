/*
 * Wraps the promo-code API calls in the response handler, which runs the callbacks it is given for
 * success or failure. Callers fetch the details first and turn them into a message for the code
 * field. A free code is then redeemed, after which the user profile is reloaded and a confirmation
 * alert is shown.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Checks promo codes and redeems the free ones, through the PromoCodes endpoints.
    /// </summary>
    public class PromoCodesService : IPromoCodesService
    {
        private readonly IPromoCodesApiService promoCodesApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;
        private readonly AppSettings appSettings;
        private readonly IUserManager userManager;

        public PromoCodesService(
            IPromoCodesApiService promoCodesApiService,
            IResponseHandler responseHandler,
            IAlertService alertService,
            IStringsService stringsService,
            AppSettings appSettings,
            IUserManager userManager)
        {
            this.promoCodesApiService = promoCodesApiService;
            this.responseHandler = responseHandler;
            this.alertService = alertService;
            this.stringsService = stringsService;
            this.appSettings = appSettings;
            this.userManager = userManager;
        }

        /// <summary>
        /// The server's answer, also when it rejects the code (its Result says why); null when the
        /// request itself failed.
        /// </summary>
        public async Task<GetPromoCodeDetailsResponse> GetPromoCodeDetailsAsync(string promoCode)
        {
            var response = await promoCodesApiService.GetPromoCodeDetailsAsync(new GetPromoCodeDetailsArgs { PromoCode = promoCode });

            GetPromoCodeDetailsResponse result = null;
            // Both callbacks capture the same ApiResponse, so the caller gets the server's answer
            // either way. The result stays null only when the handler runs neither callback.
            await responseHandler.HandleAsync(response, () => result = response.ApiResponse, () => result = response.ApiResponse);
            return result;
        }

        /// <summary>
        /// Empty for a valid code; otherwise the text to show under the code.
        /// </summary>
        public string GetPromoCodeValidationMessage(GetPromoCodeDetailsResponse promoCodeDetailsResponse)
        {
            if (promoCodeDetailsResponse?.Result?.Success == true)
            {
                // A successful response can still carry an invalid code. A missing details object
                // counts as valid here and yields empty text.
                return promoCodeDetailsResponse.PromoCodeDetails?.IsValid == false
                    ? stringsService.Format("sdk.promoCodeInvalid")
                    : string.Empty;
            }

            // Failed or missing responses take their text from the response handler, which may be
            // given a null Result.
            return responseHandler.GetErrorMessageBaseOnResponse(promoCodeDetailsResponse?.Result);
        }

        public async Task<bool> UseFreePromoCodeAsync(string promoCode, string productCodename, string productName, string contentCodename = null)
        {
            var response = await promoCodesApiService.UseFreePromoCodeAsync(new UseFreeCodeArgs
            {
                Code = promoCode,
                ProductCodename = productCodename,
                ContentCodename = contentCodename
            });

            var used = false;
            // Only a success callback is passed, so on failure used stays false.
            await responseHandler.HandleAsync(response, async () =>
            {
                used = true;
                // The profile lists the product now owned (the price list's and settings' products).
                await userManager.GetUserProfileAsync();
                // The product name is passed as a named format argument for the confirmation text.
                await alertService.DisplayAlertAsync(
                    appSettings.AppName,
                    stringsService.Format("sdk.freePromoCodeUsed", new { productName }),
                    stringsService.Format("sdk.ok"));
            });

            return used;
        }
    }
}
