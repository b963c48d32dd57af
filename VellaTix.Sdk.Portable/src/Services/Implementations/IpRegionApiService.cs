/*
 * Sends region requests to the "IpRegion" endpoints as GET through the inherited
 * httpClientService. The IP-address lookup and the IP check for contents write the current token
 * into the caller's args first. The regions-for-contents call is sent without a token. No platform
 * codename is added to any of these requests.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Client for the regions of an IP address and of contents, under the "IpRegion" codename.
    /// </summary>
    public class IpRegionApiService : DordenorApiService, IIpRegionApiService
    {
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Prefix of every target URL, for example "IpRegion/GetRegionsForIpAddress".
        /// </summary>
        private readonly string serviceCodename = "IpRegion";

        public IpRegionApiService(AppSettings appSettings, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetRegionsForIpAddressResponse>> GetRegionsForIpAddressAsync(GetRegionsForIpAddressArgs args)
        {
            // The token is read from tokenManager at call time and overwrites whatever the caller
            // set on args.
            args.Token = tokenManager.Token;
            return httpClientService.DoGetAsync<GetRegionsForIpAddressArgs, GetRegionsForIpAddressResponse>(
                new ApiRequestData<GetRegionsForIpAddressArgs>($"{serviceCodename}/GetRegionsForIpAddress", args));
        }

        public Task<ApiResponseWrapper<GetRegionsForContentsResponse>> GetRegionsForContentsAsync(GetRegionsForContentsArgs args)
        {
            // Unlike the other two methods, args are sent exactly as the caller built them, with
            // no token.
            return httpClientService.DoGetAsync<GetRegionsForContentsArgs, GetRegionsForContentsResponse>(
                new ApiRequestData<GetRegionsForContentsArgs>($"{serviceCodename}/GetRegionsForContents", args));
        }

        public Task<ApiResponseWrapper<CheckIpAddressForContentsResponse>> CheckIpAddressForContentsAsync(CheckIpAddressForContentsArgs args)
        {
            // Carries the token, as GetRegionsForIpAddressAsync does.
            args.Token = tokenManager.Token;
            return httpClientService.DoGetAsync<CheckIpAddressForContentsArgs, CheckIpAddressForContentsResponse>(
                new ApiRequestData<CheckIpAddressForContentsArgs>($"{serviceCodename}/CheckIpAddressForContents", args));
        }
    }
}
