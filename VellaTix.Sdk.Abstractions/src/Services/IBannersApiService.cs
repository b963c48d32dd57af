/*
 * Fetches banners asynchronously and returns the response inside ApiResponseWrapper; the using
 * aliases bind the short args and response names to fully qualified types.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;
    using GetBannersArgs = Dordenor.Video.Banners.Contracts.Messages.GetBannersArgs;
    using VellaTixGetBannersResponse = VellaTix.Contracts.Messages.VellaTixGetBannersResponse;

    public interface IBannersApiService
    {
        Task<ApiResponseWrapper<VellaTixGetBannersResponse>> GetBannersAsync(GetBannersArgs args);
    }
}
