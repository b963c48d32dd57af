/*
 * Declares asynchronous reads of tile data: series details by string id, episode models per series
 * id as a dictionary, tiles from id-type pairs in bulk, one at a time or through the cache path,
 * and category and advanced-filter listings. Every member except GetTileAsync takes an optional
 * CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Video.Pvr.Messages;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ITilesApiConnector
    {
        Task<GetSeriesDetailsResponse> GetSeriesDetailsAsync(string id, CancellationToken cancellationToken = default);

        Task<Dictionary<string, TalladexUserTileEpisodeModel>> GetEpisodesToPlayForSeriesAsync(
            IEnumerable<string> seriesTilesIds, CancellationToken cancellationToken = default);

        Task<IList<BaseTileDataModel>> GetTilesAsync(
            IEnumerable<TileIdTypePair> tilesInfo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a single pair and, unlike the rest of the interface, has no CancellationToken
        /// parameter.
        /// </summary>
        Task<BaseTileDataModel> GetTileAsync(TileIdTypePair tileInfo);

        Task<IEnumerable<BaseTileDataModel>> GetTilesFromCacheAsync(
            IEnumerable<TileIdTypePair> tilesInfo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both listing methods share filters: tile types, OR collection codenames, AND category
        /// codenames, product type and a purchased flag defaulting to false. Only
        /// GetCategoriesAsync requires tilesTypes.
        /// </summary>
        Task<IList<TileCategory>> GetCategoriesAsync(IEnumerable<string> tilesTypes,
            IEnumerable<string> orCollectionCodenames = null,
            IEnumerable<string> categoriesTypes = null,
            IEnumerable<string> andCategoriesCodenames = null,
            string productCodename = null,
            ProductType? productType = null,
            bool isPurchased = false,
            CancellationToken cancellationToken = default);

        Task<IEnumerable<IAdvancedFilterModel>> GetAdvancedFiltersAsync(
            IEnumerable<string> tilesTypes = null,
            IEnumerable<string> orCollectionCodenames = null,
            IEnumerable<string> andCategoriesCodenames = null,
            ProductType? productType = null,
            bool isPurchased = false,
            CancellationToken cancellationToken = default);
    }
}
