/*
 * Runs a text search through the search API service and then hands the response to the response
 * handler. Only when the handler runs the callback is the response kept. In that case live data
 * for the first twelve tiles of each result group is synced before returning. Callers always get a
 * non-null response, which is empty when nothing was kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using SearchGroupResult = Dordenor.Belberel.Tiles.Messages.SearchGroupResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class SearchService : ISearchService
    {
        private readonly TalladexSdkConfiguration configuration;
        private readonly ISearchApiService searchApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ILiveDataRepository liveDataRepository;

        public SearchService(
            ISearchApiService searchApiService,
            IResponseHandler responseHandler,
            ILiveDataRepository liveDataRepository,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
        {
            this.configuration = configurationContainer.Configuration;
            this.searchApiService = searchApiService;
            this.responseHandler = responseHandler;
            this.liveDataRepository = liveDataRepository;
        }

        /// <summary>
        /// Cancellation is checked before the request and again after each await, so a cancelled
        /// token stops the call even when the awaited work finished.
        /// </summary>
        public async Task<SearchResponse> SearchAsync(string query, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var response = await searchApiService.SearchAsync(new SearchArgs
            {
                Query = query,
                QueryFilters = GetQueryFilters()
            }, cancellationToken).ConfigureAwait(false);

            cancellationToken.ThrowIfCancellationRequested();

            // Stays null unless the handler invokes the callback, and then the empty response
            // below is returned.
            SearchResponse result = null;

            await responseHandler.HandleAsync(response, async () =>
            {
                result = response.ApiResponse;

                // Twelve tiles per group at most: three groups of 20 tiles give 36 assets to sync.
                var assets = response.ApiResponse.SearchGroups.SelectMany(x => x.Tiles.Take(12))
                    .Select(x => new BaseTileArgs(x)).ToArray();

                await liveDataRepository.SyncAssetsAsync(assets, cancellationToken);

            }).ConfigureAwait(false);

            cancellationToken.ThrowIfCancellationRequested();

            // The lists are set to empty collections so callers can enumerate groups and tags
            // without null checks.
            return result ?? new SearchResponse
            {
                SearchGroups = new List<SearchGroupResult>(),
                Tags = new List<string>()
            };
        }

        /// <summary>
        /// Virtual so subclasses can change the filters. In one-channel mode the search is
        /// restricted to the highlighted-channels collection. Otherwise an empty dictionary is
        /// returned, never null.
        /// </summary>
        protected virtual Dictionary<string, string> GetQueryFilters()
        {
            Dictionary<string, string> queryFilters = null;

            if (configuration.IsOneChannelModeEnabled)
            {
                queryFilters = new Dictionary<string, string>
                {
                    {"collections", "highlighted-channels"}
                };
            }

            return queryFilters ?? new Dictionary<string, string>();
        }
    }
}
