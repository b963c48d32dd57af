/*
 * Loads a logged-in user's continue-watching records from a playlist API service and either builds
 * tile models from them or copies their progress onto existing tiles. Each lookup returns a
 * dictionary keyed by ContentId. The tile-building path turns records into factory requests
 * through GetTileIdTypePairs, then writes progress back onto the created tiles by matching
 * OriginEntityId. When the user is not logged in, lookups return an empty dictionary without
 * calling the API. Dictionaries are filled only inside the callback given to the response handler,
 * so they stay empty if the handler does not run it.
 */
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ContinueContentsManager : IContinueContentsManager, IDisposable
    {
        private readonly IBelberelPlaylistApiService belberelPlaylistApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITileModelFactory tileModelFactory;
        private readonly IUserManager userManager;
        private bool disposed;

        public ContinueContentsManager(
            IBelberelPlaylistApiService belberelPlaylistApiService,
            IPlayerManagerService playerManagerService,
            IResponseHandler responseHandler,
            ITileModelFactory tileModelFactory,
            IUserManager userManager)
        {
            this.belberelPlaylistApiService = belberelPlaylistApiService;
            this.responseHandler = responseHandler;
            this.tileModelFactory = tileModelFactory;
            this.userManager = userManager;
        }

        public async Task<IEnumerable<IBaseTileModel>> GetContinueTilesAsync(IEnumerable<TileTypes> tileTypes)
        {
            // Both nulls bind to the int? page/limit overload, because null cannot convert to the
            // bool parameters of the other overload; the request therefore carries no paging
            // values.
            var continueContents = await GetContinueContentsAsync(null, null);
            return await CreateContinueTilesAsync(continueContents, tileTypes);
        }

        public async Task<IEnumerable<IBaseTileModel>> GetContinueTilesAsync(IEnumerable<int> contentsIds, IEnumerable<TileTypes> tileTypes)
        {
            // includeEmpty defaults to false here, so only records with ProgressSeconds above zero
            // become tiles.
            var continueContents = await GetContinueContentsAsync(contentsIds);
            return await CreateContinueTilesAsync(continueContents, tileTypes);
        }

        public async Task<IEnumerable<IBaseTileModel>> GetContinueTilesAsync(int page, int limit, IEnumerable<TileTypes> tileTypes)
        {
            var continueContents = await GetContinueContentsAsync(page, limit);
            return await CreateContinueTilesAsync(continueContents, tileTypes);
        }

        private async Task<IEnumerable<IBaseTileModel>> CreateContinueTilesAsync(IDictionary<int, ContinueResult> continueContents, IEnumerable<TileTypes> tileTypes)
        {
            var tileIdTypePairs = GetTileIdTypePairs(continueContents, tileTypes);
            var tiles = await tileModelFactory.CreateTileModelsAsync(tileIdTypePairs);

            foreach (var tile in tiles)
            {
                // Matching assumes a tile's OriginEntityId equals the record's ContentId; tiles
                // without a matching key are left unchanged.
                if (continueContents.TryGetValue(tile.OriginEntityId, out var continueResult))
                {
                    tile.AdditionalData = continueResult;
                    if (tile is ITileProgress progressTile)
                    {
                        progressTile.WatchingProgress = continueResult?.ProgressPercent ?? 0;
                        progressTile.ProgressSeconds = Convert.ToDouble(continueResult?.ProgressSeconds);
                    }
                }
            }

            return tiles;
        }

        /// <summary>
        /// contentsIds must not be null, since ToArray is called on it. The result holds only
        /// requested ids; an id the API did not return gets a zero-progress placeholder, which is
        /// kept only when includeEmpty is true.
        /// </summary>
        public async Task<IDictionary<int, ContinueResult>> GetContinueContentsAsync(IEnumerable<int> contentsIds, bool includeEmpty = false, bool includeWatched = false)
        {
            var result = new Dictionary<int, ContinueResult>();

            if (!userManager.IsLoggedIn)
            {
                return result;
            }

            var response = await belberelPlaylistApiService
                .GetContinueContentsAsync(new GetContinueContentsArgs { ContentIds = contentsIds.ToArray(), IncludeWatched = includeWatched });

            await responseHandler.HandleAsync(response, () =>
            {
                // Repeated ContentIds are collapsed first because ToDictionary throws on a
                // duplicate key; a null ContinueList yields an empty dictionary.
                var dict = response
                    .ApiResponse
                    .ContinueList
                    ?.Distinct(c => c.ContentId)
                    .ToDictionary(c => c.ContentId)
                    ?? new Dictionary<int, ContinueResult>();

                foreach (var contentId in contentsIds)
                {
                    if (!dict.TryGetValue(contentId, out var continueResult))
                    {
                        continueResult = new ContinueResult { ContentId = contentId, IsWatched = false, ProgressPercent = 0, ProgressSeconds = 0 };
                    }

                    // Example: a record with ProgressSeconds 0 is dropped unless includeEmpty is
                    // true, while one with 120 is always kept. A repeated requested id just
                    // rewrites the same key.
                    if (continueResult.ProgressSeconds > 0 | includeEmpty)
                    {
                        result[continueResult.ContentId] = continueResult;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// Unlike the id-based overload, this keeps every returned record, including zero-progress
        /// ones; a later record with the same ContentId overwrites an earlier one.
        /// </summary>
        public async Task<IDictionary<int, ContinueResult>> GetContinueContentsAsync(int? page, int? limit)
        {
            var result = new Dictionary<int, ContinueResult>();

            if (!userManager.IsLoggedIn)
            {
                return result;
            }

            var response = await belberelPlaylistApiService
                .GetContinueContentsAsync(new GetContinueContentsArgs { Page = page, Limit = limit });

            await responseHandler.HandleAsync(response, () =>
            {
                foreach (var continueResult in response.ApiResponse.ContinueList ?? Enumerable.Empty<ContinueResult>())
                {
                    result[continueResult.ContentId] = continueResult;
                }
            });

            return result;
        }

        public async Task GetAndUpdateWatchingProgressAsync(IEnumerable<IBaseTileModel> tiles, bool includeWatched = false)
        {
            if (tiles?.Any() != true)
            {
                return;
            }

            var contentsIds = tiles.Select(t => t.OriginEntityId);
            // includeEmpty is true so every requested id gets an entry, and tiles without server
            // progress are reset to zero instead of keeping stale values.
            var continueContents = await GetContinueContentsAsync(contentsIds, true, includeWatched);

            UpdateWatchingProgress(tiles, continueContents);
        }

        public void UpdateWatchingProgress(IEnumerable<IBaseTileModel> tiles, IDictionary<int, ContinueResult> contentResult)
        {
            // A null or empty dictionary, for example when the user is logged out, leaves the
            // tiles untouched.
            if (tiles?.Any() != true || contentResult?.Any() != true)
            {
                return;
            }

            foreach (var tile in tiles)
            {
                // Unlike CreateContinueTilesAsync, a missing key is not skipped: AdditionalData
                // becomes null and progress becomes 0.
                contentResult.TryGetValue(tile.OriginEntityId, out var continueResult);

                tile.AdditionalData = continueResult;
                if (tile is ITileProgress progressTile)
                {
                    progressTile.WatchingProgress = continueResult?.ProgressPercent ?? 0;
                    progressTile.ProgressSeconds = Convert.ToDouble(continueResult?.ProgressSeconds);
                }
            }
        }

        /// <summary>
        /// Builds factory requests from each record's DenormalizedId, using the text before the
        /// first dot as the backend type; the first tile type whose BackendType matches supplies
        /// the layout.
        /// </summary>
        private List<TileIdTypePair> GetTileIdTypePairs(IDictionary<int, ContinueResult> continueContents, IEnumerable<TileTypes> tileTypes)
        {
            var result = new List<TileIdTypePair>();
            var values = continueContents.Values;
            foreach (var value in values)
            {
                string type;
                if (!string.IsNullOrWhiteSpace(value.DenormalizedId))
                {
                    var index = value.DenormalizedId.IndexOf('.');
                    // Example: "abc.42" gives "abc"; an id with no dot gives IndexOf -1, so
                    // Substring(0, 0) returns "" and the record is skipped, as is an id starting
                    // with a dot.
                    type = value.DenormalizedId.Substring(0, index == -1 ? 0 : index);
                    var tileType = tileTypes.FirstOrDefault(s => s.BackendType == type);

                    if (!string.IsNullOrWhiteSpace(type) && tileType is object)
                    {
                        result.Add(new TileIdTypePair(value.DenormalizedId, type, tileType.LayoutKind));
                    }
                }
            }

            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the flag, so repeated calls return early and no resources are released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
        }
    }
}
