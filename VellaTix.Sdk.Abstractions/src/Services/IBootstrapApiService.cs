/*
 * Calls the bootstrap endpoint, a fallback that yields a MobileManagementResponse, and a
 * server-time query, each wrapped in ApiResponseWrapper.
 */
using MobileManagementResponse = Dordenor.Sdk.Abstractions.Data.MobileManagementResponse;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IBootstrapApiService
    {
        Task<ApiResponseWrapper<BootstrapResponse>> BootstrapAsync();
        Task<ApiResponseWrapper<MobileManagementResponse>> BootstrapFallbackAsync();
        Task<ApiResponseWrapper<GetServerTimeResponse>> GetServerTimeAsync();
    }
}
