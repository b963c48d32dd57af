using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using GetSeriesDetailsArgs = Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsArgs;
using GetTilesV2Args = Dordenor.Belberel.Tiles.Messages.GetTilesV2Args;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>The tiles endpoints' answers as the server wrote them, for the tiles repository's Realm DTOs.</summary>
    public class TilesJsonResponse : ServiceResponse
    {
        public List<JObject> Tiles { get; set; }
    }

    /// <summary>A series-details answer as the server wrote it.</summary>
    public class SeriesDetailsJsonResponse : ServiceResponse
    {
        public JObject Series { get; set; }
        public List<JObject> EpisodeGroups { get; set; }
        public JObject EpisodeToPlay { get; set; }
        public string SelectedSeasonId { get; set; }
    }

    /// <summary>
    /// The same "Tile/GetTiles" (v2) and "Tile/GetSeriesDetails" calls as <see cref="TilesApiService"/>, but
    /// keeping every tile as raw JSON, so the repository fills its DTOs with all the fields the server sent
    /// (the contract tile classes hold fewer). Platform and token are stamped the same way.
    /// </summary>
    public class TilesDtoApiService : DordenorApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;

        public TilesDtoApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public virtual Task<ApiResponseWrapper<TilesJsonResponse>> GetTilesAsync(GetTilesV2Args args, CancellationToken cancellationToken = default)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<GetTilesV2Args, TilesJsonResponse>(
                new ApiRequestData<GetTilesV2Args>("Tile/GetTiles", args) { ApiVersion = "v2/", CancellationToken = cancellationToken });
        }

        public virtual Task<ApiResponseWrapper<SeriesDetailsJsonResponse>> GetSeriesDetailsAsync(GetSeriesDetailsArgs args, CancellationToken cancellationToken = default)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<GetSeriesDetailsArgs, SeriesDetailsJsonResponse>(
                new ApiRequestData<GetSeriesDetailsArgs>("Tile/GetSeriesDetails", args) { CancellationToken = cancellationToken });
        }
    }
}
