/*
 * Promo code API calls that redeem a free code and fetch code details, each wrapped in an
 * ApiResponseWrapper.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPromoCodesApiService
    {
        Task<ApiResponseWrapper<UseFreeCodeResult>> UseFreePromoCodeAsync(UseFreeCodeArgs args);
        Task<ApiResponseWrapper<GetPromoCodeDetailsResponse>> GetPromoCodeDetailsAsync(GetPromoCodeDetailsArgs args);
    }
}
