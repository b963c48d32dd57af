/*
 * Turns recommendation toplists into tile models. A toplist request asks the recommendation API
 * for tile ids. On success, the response handler's callback sorts them by OrderNumber, pairs each
 * with its type and a layout kind, and hands them to the tile model factory. Layout kinds come
 * from a caller map keyed by tile type, with fallbacks. The explicit interface members forward to
 * the public overloads, turning the plain token into a nullable one. UpdateProgress separately
 * refreshes progress on items airing now and returns the items that should be dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using RecommendationType = VellaTix.Sdk.Abstractions.Data.RecommendationType;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Utils;
using System;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class TalladexRecommendationService : ITalladexRecommendationService, IRecommendationService
    {
        private readonly IRecommendationApiService recommendationApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITileModelFactory tileModelFactory;

        public TalladexRecommendationService(
            IRecommendationApiService recommendationApiService,
            IResponseHandler responseHandler,
            ITileModelFactory tileModelFactory)
        {
            this.recommendationApiService = recommendationApiService;
            this.responseHandler = responseHandler;
            this.tileModelFactory = tileModelFactory;
        }

        // IRecommendationService is this service's interface under the controllers' name (a token, not an optional one).
        Task<IEnumerable<IBaseTileModel>> IRecommendationService.GetRecommendationTilesAsync(string toplistCodename, IDictionary<string, string> layoutMap, CancellationToken cancellationToken) =>
            GetRecommendationTilesAsync(toplistCodename, layoutMap, (CancellationToken?)cancellationToken);

        Task<IEnumerable<IBaseTileModel>> IRecommendationService.GetRecommendationTilesAsync(string toplistCodename, IDictionary<string, string> layoutMap, RecommendationSortOrderType sortOrder, bool sortDesc, CancellationToken cancellationToken) =>
            GetRecommendationTilesAsync(toplistCodename, layoutMap, sortOrder, sortDesc, cancellationToken);

        Task<IEnumerable<IBaseTileModel>> IRecommendationService.GetRecommendationTilesAsync(IEnumerable<RecommendationTileResult> tiles, IDictionary<string, string> layoutMap, CancellationToken cancellationToken) =>
            GetRecommendationTilesAsync(tiles, layoutMap, (CancellationToken?)cancellationToken);

        /// <summary>
        /// Defaults to sorting by watched count, ascending, since sortDesc is false.
        /// </summary>
        public async Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(string toplistCodename, IDictionary<string, string> layoutMap, CancellationToken? cancellationToken = null)
        {
            return await this.GetRecommendationTilesAsync(toplistCodename, layoutMap, RecommendationSortOrderType.SortByWatchedCount, false, cancellationToken);
        }

        public async Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(string toplistCodename, IDictionary<string, string> layoutMap, RecommendationSortOrderType sortOrder, bool sortDesc, CancellationToken? cancellationToken = null)
        {
            IEnumerable<IBaseTileModel> recommendedTiles = Enumerable.Empty<IBaseTileModel>();

            // A null token becomes default(CancellationToken), which never signals cancellation.
            var recommendedTileIds =
                await this.recommendationApiService.GetRecommendationTileIdsAsync(
                    new GetRecommendationTilesArgs()
                    {
                        ToplistCodename = toplistCodename,
                        SortOrder = sortOrder,
                        SortDesc = sortDesc
                    },
                    cancellationToken ?? default);

            // recommendedTiles is replaced only by the success callback. On a failed response the
            // method returns an empty list.
            await this.responseHandler
                .HandleAsync(
                    recommendedTileIds,
                    apiSuccessAction: async () =>
                    {
                        // If ApiResponse is null, a null tile list is passed on and the overload
                        // below returns an empty sequence.
                        recommendedTiles = await this.GetRecommendationTilesAsync(
                            recommendedTileIds.ApiResponse?.TilesIds,
                            layoutMap,
                            cancellationToken);
                    });

            // ToList materializes the result, so callers enumerating it do not re-run the
            // factory's sequence.
            return recommendedTiles.ToList();
        }

        public async Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(
            IEnumerable<RecommendationTileResult> tiles,
            IDictionary<string, string> layoutMap,
            CancellationToken? cancellationToken = null)
        {
            IEnumerable<IBaseTileModel> recommendedTiles = Enumerable.Empty<IBaseTileModel>();

            // The projection is lazy: ordering and GetLayoutKind run only when the factory
            // enumerates it. A null tiles argument leaves this null and the result empty.
            var tileTypeIdPairs = tiles?
                .OrderBy(t => t.OrderNumber)
                .Select(t => new TileIdTypePair(t.Id, t.Type, this.GetLayoutKind(t.Type, layoutMap)));

            if (tileTypeIdPairs != null)
            {
                recommendedTiles = await this.tileModelFactory.CreateTileModelsAsync(
                    tileTypeIdPairs,
                    cancellationToken: cancellationToken ?? default);
            }

            return recommendedTiles;
        }

        public IEnumerable<IRecommendationBaseModel> UpdateProgress(IEnumerable<IRecommendationBaseModel> assets)
        {
            // Now is captured once, so every asset is judged against the same instant.
            var now = DateTimeOffset.Now;
            var toBeRemove = new List<IRecommendationBaseModel>();

            foreach (var asset in assets)
            {
                // Progress is set only for items airing now, that is Start <= now < Stop.
                if (asset.Start <= now && asset.Stop > now)
                {
                    asset.ProgressSeconds = EpgUtil.GetProgressValue(asset.Start, asset.Stop);
                }

                // Since && binds tighter than ||, there are three removal cases: an ended
                // LastWatched item, an ended item without catch-up, or any item whose Stop falls
                // on an earlier calendar date than today. Example at 10:00: an item with catch-up
                // that stopped yesterday at 23:00 is removed by the date test. One with catch-up
                // that stopped today at 09:00 and is not LastWatched is kept.
                if ((asset.RecommendationType == RecommendationType.LastWatched && asset.Stop < now) ||
                    !asset.IsCatchupEnabled && asset.Stop < now || asset.Stop.Date < now.Date)
                {
                    toBeRemove.Add(asset);
                }
            }

            // The input is not filtered here. Progress values are written onto the given assets,
            // and only the list of items to remove is returned.
            return toBeRemove;
        }

        /// <summary>
        /// A null or empty map yields the fixed small-photo layout. A type absent from a non-empty
        /// map gets the value of the map's first entry in enumeration order. For example,
        /// {"chn":"wide"} with type "prg" gives "wide".
        /// </summary>
        private string GetLayoutKind(string tileType, IDictionary<string, string> layoutMap)
        {
            if (layoutMap == null || !layoutMap.Any())
            {
                return "recommended-epg-asset-small-photo";
            }

            if (!layoutMap.TryGetValue(tileType, out var layoutKind))
            {
                layoutKind = layoutMap.FirstOrDefault().Value;
            }

            return layoutKind;
        }
    }
}
