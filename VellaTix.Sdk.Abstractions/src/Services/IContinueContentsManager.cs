/*
 * Reads continue-watching data in two forms: tiles filtered by tile types, and int-keyed
 * ContinueResult maps. Each form can be selected by content ids or by page and limit.
 * GetAndUpdateWatchingProgressAsync works on the given tiles asynchronously, while
 * UpdateWatchingProgress applies a map that has already been fetched, synchronously.
 */
using Dordenor.Video.Contracts;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IContinueContentsManager
    {
        Task<IEnumerable<IBaseTileModel>> GetContinueTilesAsync(IEnumerable<TileTypes> tileTypes);

        Task<IEnumerable<IBaseTileModel>> GetContinueTilesAsync(IEnumerable<int> contentsIds, IEnumerable<TileTypes> tileTypes);

        Task<IEnumerable<IBaseTileModel>> GetContinueTilesAsync(int page, int limit, IEnumerable<TileTypes> tileTypes);

        Task<IDictionary<int, ContinueResult>> GetContinueContentsAsync(IEnumerable<int> contentsIds, bool includeEmpty = false, bool includeWatched = false);

        /// <summary>
        /// Page and limit are nullable here but are required ints in the tile overload.
        /// </summary>
        Task<IDictionary<int, ContinueResult>> GetContinueContentsAsync(int? page, int? limit);

        Task GetAndUpdateWatchingProgressAsync(IEnumerable<IBaseTileModel> tiles, bool includeWatched = false);

        /// <summary>
        /// Takes the same dictionary shape that GetContinueContentsAsync returns, so that result
        /// can be passed straight in.
        /// </summary>
        void UpdateWatchingProgress(IEnumerable<IBaseTileModel> tiles, IDictionary<int, ContinueResult> contentResult);
    }
}
