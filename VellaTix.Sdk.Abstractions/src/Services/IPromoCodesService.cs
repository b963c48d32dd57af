/*
 * Fetches promo code details by code string and turns a details response into a validation
 * message. It also redeems a free code for a product, where contentCodename is optional.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPromoCodesService
    {
        Task<GetPromoCodeDetailsResponse> GetPromoCodeDetailsAsync(string promoCode);
        string GetPromoCodeValidationMessage(GetPromoCodeDetailsResponse promoCodeDetailsResponse);
        Task<bool> UseFreePromoCodeAsync(string promoCode, string productCodename, string productName, string contentCodename = null);
    }
}
