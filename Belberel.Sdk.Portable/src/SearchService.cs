/*
 * Runs a search and turns each result group's tile references into full tiles. SearchAsync calls
 * the search API, adding a collections filter when the one-channel page is enabled. Inside the
 * response handler's callback it starts one tile fetch per group, waits for all of them, and
 * rebuilds each group's tiles in the order the search returned them. When the handler does not run
 * the callback, an empty result with empty groups and tags is returned instead of null.
 */
using Autofac;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Services.Implementations;
using Belberel.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class SearchService : ISearchService
    {
        private readonly BelberelSdkConfiguration configuration;
        private readonly ISearchApiService searchApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITilesApiConnector tilesApiConnector;
        public SearchService(
            ISearchApiService searchApiService,
            IResponseHandler responseHandler,
            ITilesApiConnector tilesApiConnector,
            ILifetimeScope scope,
            IConfigurationContainer<BelberelSdkConfiguration> configurationContainer)
        {
            configuration = configurationContainer.Configuration;
            this.searchApiService = searchApiService;
            this.responseHandler = responseHandler;
            this.tilesApiConnector = tilesApiConnector;
        }
        public async Task<SearchResultDataModel> SearchAsync(string query)
        {
            var taskService = new ParallelTaskService();
            // Stays null unless the one-channel page is enabled, so otherwise the search carries
            // no query filters.
            Dictionary<string, string> filters = null;
            if (configuration.IsOneChannelPageEnabled)
            {
                filters = new Dictionary<string, string>
                {
                    ["collections"] = "highlighted-channels"
                };
            }
            var response = await searchApiService.SearchAsync(new SearchArgs
            {
                Query = query,
                QueryFilters = filters
            });
            // Assigned only inside the callback, so it stays null if the handler does not invoke
            // it.
            SearchResultDataModel result = null;
            await responseHandler.HandleAsync(response, async () =>
            {
                var searchGroups = response.ApiResponse.SearchGroups.ProjectTo<SearchGroupDataModel>();
                // Keyed by group codename, so two groups with the same codename make ToDictionary
                // throw.
                var tasks = searchGroups.ToDictionary(g => g.GroupCodename,
                    g =>
                    {
                        var task = tilesApiConnector.GetTilesAsync(g.Tiles.Select(t => new Dordenor.Sdk.Abstractions.Tiles.TileIdTypePair(t)));
                        // Registering each fetch with the task service lets the single wait below
                        // cover every group.
                        taskService.AddTask(task);
                        return task;
                    }
                );
                await taskService.WaitForAllAsync();
                result = new SearchResultDataModel
                {
                    Tags = response.ApiResponse.Tags,
                    IsFuzzySearch = response.ApiResponse.IsFuzzySearch,
                    SearchGroups = searchGroups.Select(g =>
                    {
                        // The join walks the search's id order, so tiles come back in that order.
                        // Ids with no fetched tile are dropped, and an id matched by several tiles
                        // yields each of them.
                        var ids = g.Tiles.Select(t => t.Id).ToList();
                        // Reading Result relies on the wait above having completed this task;
                        // otherwise it would block here.
                        var tiles = tasks[g.GroupCodename].Result;
                        var joined = ids.Join(tiles, id => id, t => t.Id, (id, t) => t);
                        g.Tiles = joined.ToList();
                        return g;
                    })
                    .ToList()
                };
            });
            return result ?? new SearchResultDataModel { SearchGroups = new List<SearchGroupDataModel>(), Tags = new List<string>() };
        }
    }
}
