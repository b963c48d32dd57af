/*
 * Fetches bootstrap data from the API, with a separate fallback call that yields a mobile
 * management response; both results come wrapped in ApiResponseWrapper.
 */
using Dordenor.Common;
using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IBootstrapApiService
    {
        Task<ApiResponseWrapper<BootstrapResponse>> BootstrapAsync();

        Task<ApiResponseWrapper<MobileManagementResponse>> BootstrapFallbackAsync();
    }
}
