/*
 * Fetches tiles, series details, episodes to play, categories and advanced filters from a tiles
 * API service. Each response goes through a response handler, which runs a success callback;
 * results are captured only inside that callback. Tiles are read from a cache first, grouped by
 * type, and only the ids the cache lacks are requested from the API. Fetched tiles are mapped,
 * stored back per type with a timeout taken from settings, and merged with the cached ones.
 * Per-type and default timeouts are read once in the constructor, and the overridable
 * GetTilesApiVersion picks the v1 or v2 request shape.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models.Filters;
using Dordenor.Belberel.Tiles;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GetCategoriesArgs = Dordenor.Belberel.Tiles.Messages.GetCategoriesArgs;
using GetFilterArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.GetFilterArgs;
using AdvancedFilterResponse = VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters.AdvancedFilterResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations

{
    public class TilesApiConnector : ITilesApiConnector
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IResponseHandler responseHandler;
        private readonly ISentryClient sentryClient;
        private readonly ITilesApiService tilesApiService;
        private readonly ITilesManager tilesManager;
        private readonly ITokenManager tokenManager;
        private readonly IMapper mapper;
        /// <summary>
        /// Fallback lifetime for cached tiles whose type has no entry in tilesCacheTimeouts.
        /// </summary>
        private readonly TimeSpan defaultTilesCacheTimeout;
        /// <summary>
        /// Cache lifetimes keyed by tile type string, filled from the cache setting in the
        /// constructor.
        /// </summary>
        private readonly IDictionary<string, TimeSpan> tilesCacheTimeouts;

        public TilesApiConnector(ICacheProvider cacheProvider, IMapper mapper,
            IResponseHandler responseHandler, ISentryClient sentryClient, ISettingsManager settingsManager,
            ITilesApiService tilesApiService, ITilesManager tilesManager,
            ITokenManager tokenManager)
        {
            this.cacheProvider = cacheProvider;
            this.mapper = mapper;
            this.responseHandler = responseHandler;
            this.sentryClient = sentryClient;
            this.tilesApiService = tilesApiService;
            this.tilesManager = tilesManager;
            this.tokenManager = tokenManager;
            this.mapper = mapper;

            // The cache setting is read as a JSON object. When it is null, the null-conditionals
            // below leave an empty timeout map and a 3599-second default.
            var tilesCacheSettings = (Newtonsoft.Json.Linq.JObject) settingsManager.GetSetting("Belberel.Tiles.Mobile.Config.Cache");
            int defaultCacheInSeconds = 0;
            try
            {
                var cacheSettings = tilesCacheSettings?.ToObject<TileCacheConfig>();
                // ToDictionary throws if two entries share a TileType or if TilesCache is null.
                // Either exception is caught below, and both timeout values fall back to their
                // defaults.
                tilesCacheTimeouts = cacheSettings?.TilesCache
                    .ToDictionary(t => t.TileType,
                        t => TimeSpan.FromSeconds(t.TileCacheInSeconds))
                    ?? new Dictionary<string, TimeSpan>(); ;

                // If the setting is absent, or has no default value, the default is 3599 seconds.
                defaultCacheInSeconds = cacheSettings?.DefaultCacheInSeconds ?? 3599;
            }
            catch (Exception)
            {
                // Any failure while converting the setting discards it completely, so all tile
                // types use the 3599-second default.
                defaultCacheInSeconds = 3599;
                tilesCacheTimeouts = new Dictionary<string, TimeSpan>();
            }

            defaultTilesCacheTimeout = TimeSpan.FromSeconds(defaultCacheInSeconds);
        }

        /// <summary>
        /// GetTilesAsync sends a request only for "v1" or "v2". With any other value it returns
        /// cached tiles only.
        /// </summary>
        protected virtual string GetTilesApiVersion => "v1";

        /// <summary>
        /// Returns null when the response handler does not run the success action.
        /// </summary>
        public async Task<GetSeriesDetailsResponse> GetSeriesDetailsAsync(string id, CancellationToken cancellationToken = default)
        {
            GetSeriesDetailsResponse returnValue = null;
            cancellationToken.ThrowIfCancellationRequested();

            GetSeriesDetailsArgs requestBody = 
                new GetSeriesDetailsArgs
                {
                    Id = id
                };

            var response = await tilesApiService.GetSeriesDetailsAsync(
                args: requestBody,
                cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            await responseHandler.HandleAsync(response,
                apiSuccessAction: () =>
                {
                    returnValue = response.ApiResponse;
                }).ConfigureAwait(continueOnCapturedContext: false);

            return returnValue;
        }

        public async Task<Dictionary<string, TalladexUserTileEpisodeModel>> GetEpisodesToPlayForSeriesAsync(
            IEnumerable<string> seriesTilesIds,
            CancellationToken cancellationToken = default)
        {
            var returnValue = new Dictionary<string, TalladexUserTileEpisodeModel>();
            // The ids are materialized once, so the input is enumerated a single time. An empty
            // input returns an empty dictionary without calling the API.
            var requestedTiles = seriesTilesIds.ToList();
            if (!requestedTiles.Any())
            {
                return returnValue;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var requestBody = new GetEpisodesToPlayForSeriesArgs
            {
                SeriesTileIds = requestedTiles
            };

            var response = await tilesApiService.GetEpisodesToPlayForSeriesAsync(
                args: requestBody,
                cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            await responseHandler.HandleAsync(response,
                apiSuccessAction: () =>
                {
                    // An empty EpisodesToPlay map leaves the empty dictionary in place. Otherwise
                    // each episode is mapped to the model and keyed by its series tile id.
                    if (response.ApiResponse.EpisodesToPlay.Any())
                    {
                        returnValue = response.ApiResponse.EpisodesToPlay.ToDictionary(
                            x => x.Key,
                            x => mapper.Map<TileEpisode, TalladexUserTileEpisodeModel>(x.Value));
                    }
                }).ConfigureAwait(continueOnCapturedContext: false);

            return returnValue;
        }

        public async Task<IEnumerable<BaseTileDataModel>> GetTilesFromCacheAsync(IEnumerable<TileIdTypePair> tilesInfo, CancellationToken cancellationToken = default)
        {
            // The cache is loaded once per tile type, because the type is the cache key passed to
            // LoadAllAsync.
            var idTypes = tilesInfo
                .GroupBy(t => t.Type);
            var loadTasks = idTypes
                .Select(group =>
                    cacheProvider.LoadAllAsync<TileCacheObject, BaseTileDataModel>(group.Select(g => g.Id), group.Key, cancellationToken)
            ).ToList();

            // The per-type loads run concurrently. Loads that yield null are skipped before their
            // results are flattened.
            await Task.WhenAll(loadTasks).ConfigureAwait(continueOnCapturedContext: false);

            return loadTasks.Where(t => t.Result != null).SelectMany(t => t.Result);
        }

        public async Task<IList<BaseTileDataModel>> GetTilesAsync(IEnumerable<TileIdTypePair> tilesInfo, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // The requested ids are captured in their original order, duplicates included, and
            // used for the final sort.
            var originalTilesInfoId = tilesInfo.Select(t => t.Id).ToList();

            // Duplicates are removed by id, so each id is looked up and requested at most once.
            tilesInfo = tilesInfo.Distinct(t => t.Id);

            cancellationToken.ThrowIfCancellationRequested();

            var idTypes = tilesInfo
                .GroupBy(t => t.Type);
            var loadTasks = idTypes
                .Select(group =>
                    cacheProvider.LoadAllAsync<TileCacheObject, BaseTileDataModel>(group.Select(g => g.Id), group.Key, cancellationToken)
            ).ToList();

            await Task.WhenAll(loadTasks).ConfigureAwait(continueOnCapturedContext: false);

            cancellationToken.ThrowIfCancellationRequested();

            // This is a deferred query over the completed load tasks. It is re-evaluated when used
            // and replaced after a successful fetch.
            var tiles = loadTasks
                .Where(t => t.Result != null)
                .SelectMany(t => t.Result);

            // These are the ids not found in the cache. For example, if a, b and c are requested
            // and the cache holds only b, then a and c are fetched.
            var tilesToFetchIds = tilesInfo.Select(t => t.Id).Except(tiles.Select(t => t.Id)).ToList();
            if (tilesToFetchIds.Any())
            {
                try
                {
                    ApiResponseWrapper<GetTilesResponse> responseV1 = null;
                    ApiResponseWrapper<GetTilesV2Response> responseV2 = null;

                    // Both API branches share this success callback. It maps the fetched tiles,
                    // caches them per type and adds them to the result.
                    async System.Threading.Tasks.Task onSuccess()
                    {
                        // In the v2 branch responseV1 stays null, so the v2 response's tiles are
                        // used.
                        var responseTiles = responseV1?.ApiResponse.Tiles ?? responseV2.ApiResponse.Tiles;
                        var responseTilesDataModel = tilesManager.MapToDataModel(responseTiles).ToList();
                        if (responseTilesDataModel?.Any() == true)
                        {
                            // Tiles are stored per type, and each type gets its own timeout from
                            // GetTileCacheTimeout.
                            var dataToStore = responseTilesDataModel.GroupBy(t => t.Type);
                            var storeTasks = dataToStore
                                .Select(group => cacheProvider.StoreAllAsync<TileCacheObject, BaseTileDataModel>(
                                    group.Select(g => new KeyValuePair<string, BaseTileDataModel>(g.Id, g)),
                                    group.Key,
                                    GetTileCacheTimeout(group.Key)
                                )
                            ).ToList();
                            await Task.WhenAll(storeTasks).ConfigureAwait(continueOnCapturedContext: false);
                            // Union merges the fetched tiles into the cached ones using the
                            // models' equality, and ToList fixes the result.
                            tiles = tiles.Union(responseTilesDataModel).ToList();
                        }
                    }

                    if (GetTilesApiVersion == "v1")
                    {
                        var requestBodyTiles = new GetTilesArgs
                        {
                            TilesIds = tilesToFetchIds
                        };
                        responseV1 = await tilesApiService.GetTilesAsync(
                            args: requestBodyTiles,
                            cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                        await responseHandler.HandleAsync(responseV1,
                            apiSuccessAction: onSuccess)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                    else if (GetTilesApiVersion == "v2")
                    {
                        var requestBodyTilesV2 = new GetTilesV2Args
                        {
                            RequestedTiles = tilesToFetchIds.Select(id => new BaseTileArgs { Id = id }).ToList()
                        };
                        responseV2 = await tilesApiService.GetTilesV2Async(
                            args: requestBodyTilesV2,
                            cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                        await responseHandler.HandleAsync(responseV2,
                            apiSuccessAction: onSuccess)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
                catch (OperationCanceledException e)
                {
                    throw e;
                }
                catch (IOException)
                {
                    // no internet connection, ignore
                }
                catch (Exception e)
                {
                    await sentryClient.CaptureAsync(new SentryEvent(e)).ConfigureAwait(continueOnCapturedContext: false);
                }
            }

            if (originalTilesInfoId.Count > 0)
            {
                // The result is sorted by each id's first position in the original request. For
                // example, with ids [c, a], where a came from the cache and c from the API, the
                // result is c then a. A tile whose id was not requested gets -1 and sorts first.
                tiles = tiles.OrderBy(t => originalTilesInfoId?.IndexOf(t.Id));
            }

            return tiles.ToList();
        }

        public async Task<BaseTileDataModel> GetTileAsync(TileIdTypePair tileInfo)
        {
            // This is a single-item wrapper without a cancellation token. It returns null when the
            // tile is neither cached nor fetched.
            return (await GetTilesAsync(new[] { tileInfo }).ConfigureAwait(continueOnCapturedContext: false)).FirstOrDefault();
        }

        public async Task<IList<TileCategory>> GetCategoriesAsync(
            IEnumerable<string> tilesTypes,
            IEnumerable<string> orCollectionCodenames = null,
            IEnumerable<string> categoriesTypes = null,
            IEnumerable<string> andCategoriesCodenames = null,
            string productCodename = null,
            ProductType? productType = null,
            bool isPurchased = false,
            CancellationToken cancellationToken = default)
        {
            // Stays null unless the handler runs the success action. A null result is turned into
            // an empty list on return.
            IList<TileCategory> result = null;
            cancellationToken.ThrowIfCancellationRequested();

            // Optional filters stay null when not given, and the current user token is sent with
            // every request.
            var response = await tilesApiService.GetCategoriesAsync(new GetCategoriesArgs
            {
                TileTypes = tilesTypes?.ToList(),
                OrCollectionCodenames = orCollectionCodenames?.ToList(),
                CategoryTypes = categoriesTypes?.ToList(),
                AndCategoryCodenames = andCategoriesCodenames?.ToList(),
                ProductCodename = productCodename,
                ProductType = productType,
                UserToken = tokenManager.Token,
                IsPurchased = isPurchased
            }, cancellationToken).ConfigureAwait(false);

            await responseHandler.HandleAsync(response, () =>
            {
                // Categories may be null here. That case is also covered by the empty-list
                // fallback on return.
                result = response.ApiResponse.Categories?.ToList();
            }).ConfigureAwait(false);

            return result ?? new List<TileCategory>();
        }

        public async Task<IEnumerable<IAdvancedFilterModel>> GetAdvancedFiltersAsync(
            IEnumerable<string> tilesTypes = null,
            IEnumerable<string> orCollectionCodenames = null,
            IEnumerable<string> andCategoriesCodenames = null,
            ProductType? productType = null,
            bool isPurchased = false,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // The request mirrors the categories request, but it has no category types and no
            // product codename.
            var response = await tilesApiService.GetAdvancedFiltersAsync(new GetFilterArgs
            {
                TileTypes = tilesTypes?.ToList(),
                OrCollectionCodenames = orCollectionCodenames?.ToList(),
                AndCategoryCodenames = andCategoriesCodenames?.ToList(),
                ProductType = productType,
                UserToken = tokenManager.Token,
                IsPurchased = isPurchased
            }, cancellationToken).ConfigureAwait(false);

            // Starts as an empty list, so a failed response or one with no filters returns an
            // empty collection.
            var result = new List<IAdvancedFilterModel>();
            await responseHandler.HandleAsync(response, () =>
                {
                    if (response.ApiResponse?.AdvancedFilters?.Any() == true)
                    {
                        // Filters with a blank name or marked Disabled are dropped. Each remaining
                        // filter is mapped to AdvancedFilterModel.
                        result = response.ApiResponse.AdvancedFilters
                                .Where(x => !string.IsNullOrWhiteSpace(x.Name) && !x.Disabled)
                                .Select(x => mapper.Map<AdvancedFilterResponse, AdvancedFilterModel>(x))
                                .ToList<IAdvancedFilterModel>();
                    }
                }).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// Looks up the timeout for a tile type, falling back to the default. For example, if the
        /// setting maps "movie" to 600 seconds, movie tiles get 10 minutes and any unlisted type
        /// gets defaultTilesCacheTimeout.
        /// </summary>
        private TimeSpan GetTileCacheTimeout(string type)
        {
            if (!tilesCacheTimeouts.TryGetValue(type, out var timeout))
            {
                timeout = defaultTilesCacheTimeout;
            }
            return timeout;
        }
    }
}
