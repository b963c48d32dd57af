/*
 * Sends search requests to the tile search endpoint. SearchAsync stamps the caller's SearchArgs
 * with the device platform codename and the current token, then posts them through the inherited
 * HTTP client service and returns the wrapped response.
 */
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Data;
using Dordenor.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class SearchApiService : DordenorApiService, ISearchApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Used as the path prefix, so every search posts to "Tile/Search".
        /// </summary>
        private readonly string serviceCodename = "Tile";
        public SearchApiService(
            IHttpClientService httpClientService,
            AppSettings appSettings,
            IDevicePlatform devicePlatform,
            ITokenManager tokenManager)
                : base(
                    httpClientService,
                    appSettings) {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }
        public async Task<ApiResponseWrapper<SearchResponse>> SearchAsync(SearchArgs args) {
            // Writes into the caller's args object, overwriting any platform or token it already
            // carried.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;
            return await httpClientService
                .DoPostAsync<SearchArgs, SearchResponse>(new ApiRequestData<SearchArgs> {
                    ApiRequestArgs = args,
                    TargetUrl = $"{serviceCodename}/Search",
                });
        }
    }
}
