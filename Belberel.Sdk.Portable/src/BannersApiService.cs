/*
 * Fetches banner definitions from the remote banners service. GetBannersAsync fills the caller's
 * arguments with the current platform codename and token, then sends a GET through the shared HTTP
 * client to the GetBanners action. The reply is read as VellaTixGetBannersResponse inside an
 * ApiResponseWrapper.
 */
namespace Belberel.Sdk.Portable.Services.Implementations
{
    using System.Threading.Tasks;
    using VellaTix.Contracts.Messages;
    using VellaTix.Sdk.Abstractions.Data;
    using Dordenor.Sdk.Portable.Infrastructure;
    using Dordenor.Sdk.Portable.Services.Implementations;
    using Dordenor.Video.Banners.Contracts.Messages;
    using VellaTix.Sdk.Abstractions.Services;
    using Newtonsoft.Json;

    public class BannersApiService : DordenorApiService, IBannersApiService
    {
        private readonly IDevicePlatform devicePlatform;

        private readonly ITokenManager tokenManager;

        /// <summary>
        /// Prefix of the relative target URL; the action name is appended after a slash.
        /// </summary>
        private readonly string serviceCodename = "VellaTixBanners";

        public BannersApiService(IHttpClientService httpClientService, AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager)
            : base(httpClientService, appSettings)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public async Task<ApiResponseWrapper<VellaTixGetBannersResponse>> GetBannersAsync(GetBannersArgs args)
        {
            // The passed args object is changed in place, and any platform or token the caller set
            // is overwritten. The token is read on each call, so the current value is sent.
            args.PlatformCodename = this.devicePlatform.PlatformCodename;
            args.Token = this.tokenManager.Token;
            // Type name handling is turned off, so Newtonsoft reads the response into the declared
            // type without using any embedded type metadata.
            return await this.httpClientService.DoGetAsync<GetBannersArgs, VellaTixGetBannersResponse>(
                              new ApiRequestData<GetBannersArgs>
                                  {
                                      ApiRequestArgs = args,
                                          TargetUrl = this.serviceCodename + "/GetBanners",
                                          JsonSerializerSettings = new StandardJsonSerializerSettings
                                                                  {
                                                                      TypeNameHandling = TypeNameHandling.None
                                                                  }
                                  });
        }
    }
}
