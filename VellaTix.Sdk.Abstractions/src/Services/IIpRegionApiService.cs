/*
 * Queries the regions for an IP address and the regions for contents, and checks an IP address
 * against contents, each result wrapped in ApiResponseWrapper.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IIpRegionApiService
    {
        Task<ApiResponseWrapper<GetRegionsForIpAddressResponse>> GetRegionsForIpAddressAsync(GetRegionsForIpAddressArgs args);
        Task<ApiResponseWrapper<GetRegionsForContentsResponse>> GetRegionsForContentsAsync(GetRegionsForContentsArgs args);
        Task<ApiResponseWrapper<CheckIpAddressForContentsResponse>> CheckIpAddressForContentsAsync(CheckIpAddressForContentsArgs args);
    }
}
