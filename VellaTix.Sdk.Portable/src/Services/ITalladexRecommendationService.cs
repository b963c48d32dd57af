/*
 * Declares the recommendation contract: three ways to get tile models and one progress update over
 * recommendation models. The tiles can come from a toplist codename, from a codename with a sort
 * order and direction, or from tile results already in hand, and each call takes a layout map.
 */
using Dordenor.Belberel.Tiles.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services
{
    public interface ITalladexRecommendationService
    {
        /// <summary>
        /// The cancellation token is nullable and optional, so callers may omit it.
        /// </summary>
        Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(string toplistCodename, IDictionary<string, string> layoutMap, CancellationToken? cancellationToken = null);
        Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(string toplistCodename, IDictionary<string, string> layoutMap, RecommendationSortOrderType sortOrder, bool sortDesc, CancellationToken? cancellationToken = null);
        Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(IEnumerable<RecommendationTileResult> tiles, IDictionary<string, string> layoutMap, CancellationToken? cancellationToken = null);
        IEnumerable<IRecommendationBaseModel> UpdateProgress(IEnumerable<IRecommendationBaseModel> assets);
    }
}
