/*
 * Contract returning recommendation tiles as IBaseTileModel. They come either from a toplist
 * codename, optionally with a sort order and direction, or from RecommendationTileResult items
 * already fetched. Every variant takes a string-to-string layout map and an optional cancellation
 * token. UpdateProgress is the only synchronous member and maps a sequence of recommendation
 * models.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IRecommendationService
    {
        Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(string toplistCodename,
            IDictionary<string, string> layoutMap, CancellationToken cancellationToken = default);

        Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(string toplistCodename,
            IDictionary<string, string> layoutMap, RecommendationSortOrderType sortOrder, bool sortDesc,
            CancellationToken cancellationToken = default);

        Task<IEnumerable<IBaseTileModel>> GetRecommendationTilesAsync(IEnumerable<RecommendationTileResult> tiles,
            IDictionary<string, string> layoutMap, CancellationToken cancellationToken = default);

        IEnumerable<IRecommendationBaseModel> UpdateProgress(
            IEnumerable<IRecommendationBaseModel> assets);
    }
}
