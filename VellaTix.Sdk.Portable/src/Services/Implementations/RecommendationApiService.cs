/*
 * Requests recommendation tiles from "Tile/GetRecommendationTiles" with a GET. The caller's args
 * are stamped in place with the platform codename, and no token is sent. The caller's cancellation
 * token travels with the request data.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading;
using System.Threading.Tasks;
using GetRecommendationTilesArgs = Dordenor.Belberel.Tiles.Messages.GetRecommendationTilesArgs;
using GetRecommendationTilesResponse = Dordenor.Belberel.Tiles.Messages.GetRecommendationTilesResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RecommendationApiService : DordenorApiService, IRecommendationApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly string serviceCodename = "Tile";

        public RecommendationApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
        }

        /// <summary>
        /// With the default parameter the token is CancellationToken.None, which can never be
        /// cancelled.
        /// </summary>
        public Task<ApiResponseWrapper<GetRecommendationTilesResponse>> GetRecommendationTileIdsAsync(GetRecommendationTilesArgs args, CancellationToken cancellationToken = default)
        {
            // Overwrites any platform codename the caller set on args.
            args.PlatformCodename = devicePlatform.PlatformCodename;

            return httpClientService.DoGetAsync<GetRecommendationTilesArgs, GetRecommendationTilesResponse>(
                new ApiRequestData<GetRecommendationTilesArgs>($"{serviceCodename}/GetRecommendationTiles", args)
                {
                    CancellationToken = cancellationToken
                });
        }

    }
}
