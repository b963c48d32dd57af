/*
 * Fetches banners from the "VellaTixBanners" service. Before each GET through the inherited HTTP
 * client, it stamps the request arguments with the device's platform codename and the current
 * token.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using System.Threading.Tasks;
using GetBannersArgs = Dordenor.Video.Banners.Contracts.Messages.GetBannersArgs;
using VellaTixGetBannersResponse = VellaTix.Contracts.Messages.VellaTixGetBannersResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannersApiService : DordenorApiService, IBannersApiService
    {

        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// This is the path prefix; the request goes to "VellaTixBanners/GetBanners".
        /// </summary>
        private readonly string serviceCodename = "VellaTixBanners";

        public BannersApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<VellaTixGetBannersResponse>> GetBannersAsync(GetBannersArgs args)
        {
            // These two lines set values on the caller's args object, so it still carries the
            // platform codename and token after the call.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;
            // TypeNameHandling.None keeps Newtonsoft from writing or reading $type metadata for
            // this request; the response comes back inside an ApiResponseWrapper.
            return base.httpClientService.DoGetAsync<GetBannersArgs, VellaTixGetBannersResponse>(new ApiRequestData<GetBannersArgs>(serviceCodename + "/GetBanners", args)
            { JsonSerializerSettings = new StandardJsonSerializerSettings() { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None } });
        }
    }
}
