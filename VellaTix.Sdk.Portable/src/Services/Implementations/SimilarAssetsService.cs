using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Utils;
using BaseTileArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.BaseTileArgs;
using GetRecommendationTilesArgs = Dordenor.Belberel.Tiles.Messages.GetRecommendationTilesArgs;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The "similar" row of an asset page: the recommendation service's tiles for the asset (the
    /// server picks them by the asset's tile id), built as tile models of the row's layout kind.
    /// Customer parts derive from it to choose the layout per asset type.
    /// </summary>
    public class SimilarAssetsService : ISimilarAssetsService
    {
        protected readonly IRecommendationApiService recommendationApiService;
        protected readonly IResponseHandler responseHandler;
        protected readonly ITileModelFactory tileModelFactory;
        protected readonly IPermissionService permissionService;
        protected readonly IUserManager userManager;

        public SimilarAssetsService(
            IRecommendationApiService recommendationApiService,
            IResponseHandler responseHandler,
            ITileModelFactory tileModelFactory,
            IPermissionService permissionService,
            IUserManager userManager)
        {
            this.recommendationApiService = recommendationApiService;
            this.responseHandler = responseHandler;
            this.tileModelFactory = tileModelFactory;
            this.permissionService = permissionService;
            this.userManager = userManager;
        }

        /// <summary>
        /// At most numberOfTiles tiles, in the server's order; empty when the call fails.
        /// </summary>
        public virtual async Task<IList<IBaseTileModel>> GetSimilarTilesForAssetAsync(string tileId, string layoutKind, int numberOfTiles)
        {
            IList<IBaseTileModel> similarTiles = new List<IBaseTileModel>();

            var response = await recommendationApiService.GetRecommendationTileIdsAsync(new GetRecommendationTilesArgs
            {
                TileId = tileId,
                Page = 1,
                Limit = numberOfTiles
            });

            await responseHandler.HandleAsync(
                response,
                apiSuccessAction: async () =>
                {
                    var tileIds = response.ApiResponse?.TilesIds?
                        .OrderBy(t => t.OrderNumber)
                        .Take(numberOfTiles)
                        .Select(t => new TileIdTypePair(t.Id, t.Type, layoutKind));
                    if (tileIds != null)
                    {
                        similarTiles = await tileModelFactory.CreateTileModelsAsync(tileIds);
                    }
                });

            UpdateSimilarAssetsProgress(similarTiles);
            return similarTiles;
        }

        /// <summary>
        /// Programmes are shown as photos; VOD assets, series and anything in the VOD collection in
        /// the VOD row's mixed layout.
        /// </summary>
        public virtual Task<IList<IBaseTileModel>> GetSimilarTilesForAssetAsync(string tileId, AssetType assetType, bool isInVodsCollection, int numberOfTiles)
        {
            var isProgramme = assetType == AssetType.EpgLive || assetType == AssetType.EpgPast || assetType == AssetType.EpgFuture;
            var layoutKind = isProgramme && !isInVodsCollection ? "recommended-epg-asset-small-photo" : "recommended-vod-asset-small-mix";
            return GetSimilarTilesForAssetAsync(tileId, layoutKind, numberOfTiles);
        }

        /// <summary>
        /// Running programmes get their current progress; others keep theirs.
        /// </summary>
        public virtual void UpdateSimilarAssetsProgress(IEnumerable<IBaseTileModel> similarTiles)
        {
            var now = DateTimeOffset.Now;
            foreach (var tile in similarTiles ?? Enumerable.Empty<IBaseTileModel>())
            {
                if (tile is ITileProgress progress && tile is ITileTiming timing && timing.Start <= now && timing.Stop > now)
                {
                    progress.ProgressSeconds = EpgUtil.GetProgressValue(timing.Start, timing.Stop);
                }
            }
        }

        /// <summary>
        /// Sets each tile's permissions (what the play and lock icons show) from the user's current
        /// rights; tiles without a result keep theirs.
        /// </summary>
        public virtual async Task UpdateAssetsVisibilityAsync(IEnumerable<IBaseTileModel> similarTiles)
        {
            var tiles = similarTiles?.Where(t => t != null && !string.IsNullOrEmpty(t.Id)).ToList() ?? new List<IBaseTileModel>();
            if (!tiles.Any())
            {
                return;
            }

            var permissions = await permissionService.CheckUserPermissionAsync(tiles.Select(t => new BaseTileArgs(t.Id, t.Type)).ToList());
            foreach (var tile in tiles.OfType<IPermissionsModel>())
            {
                if (permissions.TryGetValue(((IBaseTileModel)tile).Id, out var permission))
                {
                    tile.SetPermissions(permission, userManager.IsLoggedIn);
                }
            }
        }
    }
}
