/*
 * Runs a search query through the search service and turns the result into one flat list of tile
 * models: a tags container, a channels container, and then either a header with its tiles or
 * several group containers. When the query is blank, it loads the logged-in user's query history
 * instead. Both commands run UpdateSearchModelAsync on a background task, and a one-slot semaphore
 * lets only one search run at a time. After results are published, permissions and watching
 * progress are filled in. A player subscription keeps each tile's IsWatched flag in line with the
 * playing asset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Controllers;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Extensions;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.XF.Controllers
{
    public class SearchController : BaseController<SearchModel>, IAppearingAsync
    {
        private readonly IContinueContentsManager continueContentsManager;
        private readonly IPermissionService permissionService;
        private readonly IQueryHistoryApiService queryHistoryApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ISearchService searchService;
        private readonly IStringsService stringsService;
        private readonly ITileModelFactory tileModelFactory;
        private readonly IUserManager userManager;
        private readonly ISearchSettingsConfiguration<SearchGroupDefinition> searchSettingsConfiguration;
        private readonly ITilesLayoutService tilesLayoutService;
        private bool isKeyboardHidden;
        /// <summary>
        /// The last query a search actually ran for. UpdateSearchModelAsync skips a query equal to
        /// it. GetQueryHistoryAsync resets it to empty, so the same query runs again after the
        /// history view has been shown.
        /// </summary>
        private string previousSearchQuery = "";

        /// <summary>
        /// Maps a group codename to its layout, translation and destination settings. Groups whose
        /// codename has no entry here are left out of the results.
        /// </summary>
        protected Dictionary<string, SearchGroupDefinition> SearchGroupsDefinitions;
        /// <summary>
        /// Holds one slot, so a second search waits until the first has released it in
        /// UpdateSearchModelAsync's finally block.
        /// </summary>
        private readonly SemaphoreSlim searchSemaphore = new(1, 1);
        private readonly IDisposable playerAssetUpdateSubscription;
        /// <summary>
        /// Staging list that the Populate methods fill during one search. It is then copied into
        /// Model.Tiles. Order matters: the tags container goes in first, and channels are inserted
        /// right after it.
        /// </summary>
        private readonly List<IBaseTileModel> modelTilesInitalizer = new(8);
        private string playingAssetCodename;
        private bool disposed;

        public SearchController(IContinueContentsManager continueContentsManager, IParentalControlManager parentalControlManager,
                                IPermissionService permissionService, IPlayerManagerService playerManagerService,
                                IQueryHistoryApiService queryHistoryApiService, IResponseHandler responseHandler,
                                ISearchService searchService, ISearchSettingsConfiguration<SearchGroupDefinition> searchSettingsConfiguration,
                                IStringsService stringsService, ITileModelFactory tileModelFactory, IUserManager userManager,
                                ITilesLayoutService tilesLayoutService)
        {
            this.continueContentsManager = continueContentsManager;
            this.permissionService = permissionService;
            this.queryHistoryApiService = queryHistoryApiService;
            this.responseHandler = responseHandler;
            this.searchService = searchService;
            this.stringsService = stringsService;
            this.tileModelFactory = tileModelFactory;
            this.userManager = userManager;
            this.tilesLayoutService = tilesLayoutService;
            this.searchSettingsConfiguration = searchSettingsConfiguration;
            SetCommands();
            SearchGroupsDefinitions = this.searchSettingsConfiguration.GroupCodenamesDictionary;
            // The subscription is disposed in Dispose(bool).
            playerAssetUpdateSubscription = playerManagerService.PlayerAssetUpdated.Subscribe(OnPlayerAssetUpdated);

            // If PlayerScopeIsLife is true, the asset already loaded in the player is picked up at
            // once. A null AssetDetails leaves the codename null.
            if (playerManagerService.PlayerScopeIsLife)
            {
                var playerModelUpdater = playerManagerService.Resolve<IPlayerModelUpdater>();
                playingAssetCodename = playerModelUpdater.Model.AssetDetails?.Codename;
            }

            Model.IsParentalInfoVisible = parentalControlManager.ParentalControl.IsParentalControlEnabled;
            Model.LiveSearchWaitMilliseconds = this.searchSettingsConfiguration.LiveSearchWaitMilliseconds;
            Model.QueryHistoryLimit = this.searchSettingsConfiguration.HistoryLimit;
        }

        /// <summary>
        /// In grouped view, the content tiles sit inside each group container's Items. In single
        /// view, they sit at the top level beside the header. OfType drops the header, tag and
        /// channel containers. The query is lazy, so enumerating it while the collections change
        /// can throw.
        /// </summary>
        private IEnumerable<TalladexBaseTileModel> AllTiles
        {
            get
            {
                if (!Model.IsSingleCollectionView)
                {
                    return Model.Tiles.OfType<SearchGroupContainerTileModel>().SelectMany(c => c.Items.OfType<TalladexBaseTileModel>());
                }

                return Model.Tiles.OfType<TalladexBaseTileModel>();
            }
        }

        /// <summary>
        /// Loads history only when the query is blank. Results from an existing query stay as they
        /// are.
        /// </summary>
        public async Task OnAppearingAsync()
        {
            if (string.IsNullOrWhiteSpace(Model.Query))
            {
                await Task.Run(async () =>
                {
                    await GetQueryHistoryAsync().ConfigureAwait(false);
                })
                .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The disposed flag makes a second call a no-op. UpdateSearchModelAsync also reads it
        /// after its awaits, so a search that finishes late neither publishes results nor touches
        /// the disposed semaphore.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                playerAssetUpdateSubscription.Dispose();
                searchSemaphore.Dispose();
            }

            base.Dispose(disposing);
        }

        private ICommand searchCommand;
        public ICommand SearchCommand
        {
            get => searchCommand;
            private set
            {
                if (Equals(searchCommand, value))
                {
                    return;
                }

                searchCommand = value;
                RaisePropertyChanged(nameof(SearchCommand));
            }
        }

        private ICommand lastSearchQueryClickCommand;
        public ICommand LastSearchQueryClickCommand
        {
            get => lastSearchQueryClickCommand;
            private set
            {
                if (Equals(lastSearchQueryClickCommand, value))
                {
                    return;
                }

                lastSearchQueryClickCommand = value;
                RaisePropertyChanged(nameof(LastSearchQueryClickCommand));
            }
        }

        /// <summary>
        /// Each command runs UpdateSearchModelAsync inside Task.Run, so the search work starts off
        /// the calling thread.
        /// </summary>
        protected override void SetCommands()
        {
            SearchCommand = new Command(async () =>
            {
                await Task.Run(async () =>
                {
                    await UpdateSearchModelAsync().ConfigureAwait(false);
                })
                .ConfigureAwait(false);
            });

            LastSearchQueryClickCommand = new Command<Dordenor.Belberel.Tiles.Messages.UserHistoryResponse>(async (Dordenor.Belberel.Tiles.Messages.UserHistoryResponse queryData) =>
            {
                // The query is replaced with the history entry's processed text before the search
                // runs, so the search uses that text.
                Model.Query = queryData.ProcessedQuery;
                await Task.Run(async () =>
                {
                    await UpdateSearchModelAsync().ConfigureAwait(false);
                })
                .ConfigureAwait(false);
            });
        }

        /// <summary>
        /// When no user is logged in, it hides the result and no-result panels and returns without
        /// a request. Otherwise it asks for the first page of history, limited to
        /// QueryHistoryLimit. The model is updated only through the success callback given to the
        /// response handler.
        /// </summary>
        public async Task GetQueryHistoryAsync()
        {
            previousSearchQuery = "";

            if (!userManager.IsLoggedIn)
            {
                Model.IsNoResultsLoggedVisible = false;
                Model.IsResultsVisible = false;
                Model.IsNoResultsNotLoggedVisible = false;
                return;
            }

            var response = await queryHistoryApiService.GetUserHistoryAsync(new Dordenor.Belberel.Tiles.Messages.GetUserHistoryArgs
            {
                Page = 1,
                Limit = Model.QueryHistoryLimit
            })
            .ConfigureAwait(false);

            await responseHandler.HandleAsync(
                response,
                () => 
                {
                    // The history list is replaced as a whole. Its panel shows only when the list
                    // has at least one entry, and all result-related panels are hidden.
                    Model.LastSearchQueryList = new ThreadSafeObservableCollection<Dordenor.Belberel.Tiles.Messages.UserHistoryResponse>(response.ApiResponse.History);
                    Model.IsLastSearchQueryVisible = Model.LastSearchQueryList.Count > 0;
                    Model.IsNoResultsLoggedVisible = false;
                    Model.IsResultsVisible = false;
                    Model.IsNoResultsNotLoggedVisible = false;
                    Model.IsFuzzySearchInfoVisible = false;
                }
            )
            .ConfigureAwait(false);
        }

        /// <summary>
        /// A null model or a blank codename clears IsWatched on every tile. For example, with
        /// codename "a1", only the tiles whose Codename is "a1" end up with IsWatched set to true.
        /// </summary>
        private void OnPlayerAssetUpdated(IPlayAssetModel playAssetModel)
        {
            playingAssetCodename = playAssetModel?.Codename;
            foreach (var tile in AllTiles)
            {
                tile.IsWatched = !string.IsNullOrWhiteSpace(playingAssetCodename) && tile.Codename == playingAssetCodename;
            }
        }

        private Action onSearchUpdated;
        public Action OnSearchUpdated
        {
            get => onSearchUpdated;
            set
            {
                if (Equals(onSearchUpdated, value))
                {
                    return;
                }

                onSearchUpdated = value;
                RaisePropertyChanged(nameof(OnSearchUpdated));
            }
        }

        /// <summary>
        /// Flow: show the loading indicator, wait for the semaphore, then handle a blank query
        /// (show history) or a repeated query (do nothing). Otherwise it stages new tiles,
        /// searches, populates and publishes them. Each early return still passes through the
        /// finally block.
        /// </summary>
        private async Task UpdateSearchModelAsync()
        {
            IsLoadingIndicatorVisible = true;

            try
            {
                // The wait happens inside try, so the finally block releases the slot even on an
                // early return.
                await searchSemaphore.WaitAsync();

                isKeyboardHidden = false;
                Model.IsLastSearchQueryVisible = false;

                // The controller may have been disposed while this call waited for the slot.
                if (disposed)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(Model.Query))
                {
                    await GetQueryHistoryAsync().ConfigureAwait(false);
                    return;
                }

                if (previousSearchQuery == Model.Query)
                {
                    return;
                }

                previousSearchQuery = Model.Query;

                // The staging list and the model's result data are cleared before searching, so
                // tiles from the previous query cannot mix in.
                modelTilesInitalizer.Clear();
                Model.ResetResultsData();

                var result = await searchService.SearchAsync(Model.Query).ConfigureAwait(false);

                // A second check, because disposal may happen while the search request is in
                // flight.
                if (disposed)
                {
                    return;
                }

                await PopulateSearchResultsAsync(result).ConfigureAwait(false);
                // A new collection is built from the staging list, so Model.Tiles changes in a
                // single assignment.
                Model.Tiles = new ThreadSafeObservableCollection<IBaseTileModel>(modelTilesInitalizer);

                // Results show if there are tags, channels or assets. If not, exactly one of the
                // two no-result panels shows, chosen by login state. The fuzzy-search note shows
                // only next to actual results.
                Model.IsResultsVisible = Model.HasAnyTags || Model.HasAnyChannels || Model.HasAnyAssets;
                Model.IsLastSearchQueryVisible = false;
                Model.IsNoResultsLoggedVisible = !Model.IsResultsVisible && userManager.IsLoggedIn;
                Model.IsNoResultsNotLoggedVisible = !Model.IsResultsVisible && !userManager.IsLoggedIn;
                Model.IsFuzzySearchInfoVisible = result.IsFuzzySearch && Model.IsResultsVisible;

                // The OnSearchUpdated callback is only invoked on iOS.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    OnSearchUpdated?.Invoke();
                }

                // The task is handed to ExecuteTask rather than awaited here. The status lookups
                // therefore are not covered by the semaphore or the loading indicator.
                SetStatusesAndPlayButtonAsync().ExecuteTask();
            }
            finally
            {
                // After disposal, the semaphore has been disposed, so neither it nor the indicator
                // is touched.
                if (!disposed)
                {
                    IsLoadingIndicatorVisible = false;
                    searchSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Tags come first, then channels, then content groups. The channels group and groups with
        /// no tiles are filtered out. Exactly one remaining group gives the single collection view;
        /// none or two or more give the grouped path. For example, movies(5), series(0) and
        /// channels(3) leave only movies, so the single view is used. With no SearchGroups at all,
        /// the single view is set and no content tiles are added.
        /// </summary>
        private async Task PopulateSearchResultsAsync(SearchResultModel result)
        {
            PopulateTags(result);
            PopulateChannels(result);

            if (result?.SearchGroups?.Count > 0)
            {
                var groups = result.SearchGroups.Where(s => s.GroupCodename != "channels" && s.TilesCount > 0).ToList();
                if (groups.Count == 1)
                {
                    PopulateSingleCollectionResults(groups.FirstOrDefault());
                    Model.IsSingleCollectionView = true;
                }
                else
                {
                    await PopulateGroupedResultsAsync(groups);
                    Model.IsSingleCollectionView = false;
                }
            }
            else
            {
                Model.IsSingleCollectionView = true;
            }

            // Collection-type tiles are told the final view mode, since it is only known after the
            // groups have been counted.
            foreach (var collectionTileModel in modelTilesInitalizer.OfType<ICollectionTypeOnSearch>())
            {
                collectionTileModel.IsSingleCollectionView = Model.IsSingleCollectionView;
            }
        }

        /// <summary>
        /// The tag container is added only when there is at least one tag. The staging list was
        /// just cleared, so the container lands at index 0. Each tag is formatted by the
        /// configuration and carries the current query.
        /// </summary>
        private void PopulateTags(SearchResultModel result)
        {
            var tagContainerModel = new SearchTagsContainerTileModel
            {
                MobileLayoutKind = "search-tags-container",
                Tags = new ThreadSafeObservableCollection<BaseTileModel>()
            };

            bool anyTags = result.Tags?.Any() == true;
            if (anyTags)
            {
                foreach (var tag in result.Tags)
                {
                    tagContainerModel.Tags.Add(new SearchTagTileModel
                    {
                        MobileLayoutKind = "search-tags",
                        Tag = searchSettingsConfiguration.GetFormattedTag(tag),
                        Query = Model.Query
                    });
                }

                modelTilesInitalizer.Add(tagContainerModel);
            }

            Model.HasAnyTags = anyTags;
        }

        /// <summary>
        /// Each group container is added to the staging list in input order before its items are
        /// built. The tiles for every group are then created on parallel Task.Run tasks, and the
        /// method awaits them all. So the on-screen order follows the results, whatever order the
        /// tasks finish in.
        /// </summary>
        private async Task PopulateGroupedResultsAsync(IList<SearchGroupDataModel> results)
        {
            var populateTasks = new List<Task>(results.Count);

            foreach (var group in results)
            {
                if (group?.TilesCount < 1)
                {
                    continue;
                }

                if (group.GroupCodename == "channels")
                {
                    continue;
                }

                if (!SearchGroupsDefinitions.TryGetValue(group.GroupCodename, out var groupProperties))
                {
                    continue;
                }

                var assets = group.Tiles;
                if (assets is null || !assets.Any())
                {
                    continue;
                }

                Model.HasAnyAssets = true;
                // The group's display name from the search result wins. Otherwise the header is
                // the localized "sdk." key for the group's Translation.
                var headerText = !string.IsNullOrEmpty(group.GroupDisplayName) ? group.GroupDisplayName : stringsService.Format($"sdk.{groupProperties.Translation}");

                var groupContainer = new SearchGroupContainerTileModel
                {
                    MobileLayoutKind = groupProperties.ContainerLayoutKind,
                    HeaderText = headerText,
                    SearchGroupCodename = groupProperties.Codename
                };

                modelTilesInitalizer.Add(groupContainer);

                populateTasks.Add(Task.Run(() =>
                {
                    var layoutKind = tilesLayoutService.GetLayoutKind(groupProperties.TileLayoutKind, groupProperties.TileSize, groupProperties.ImageRole);
                    // A group container shows at most 12 tiles. For example, 20 assets give 12
                    // tiles, a visible subheader arrow, and a navigation model holding all 20.
                    var concreteGroupTiles = tileModelFactory.CreateTileModels(assets.Take(12), layoutKind).ToList();

                    groupContainer.Items = new ThreadSafeObservableCollection<IBaseTileModel>(concreteGroupTiles);
                    groupContainer.HasAnyItems = groupContainer.Items.Any();
                    // Width is taken from the first tile, or 0 when the group produced no tiles.
                    groupContainer.TileWidth = groupContainer.Items.FirstOrDefault()?.TileWidth ?? 0;
                    groupContainer.IsSubheaderArrowVisible = assets.Count > 12;
                    groupContainer.NavigationModel = new SearchConcreteGroupNavigationModel
                    {
                        Tiles = assets,
                        SearchGroupTitle = headerText,
                        ConcretePageName = groupProperties.DestinationPage,
                        LayoutKind = groupProperties.TileLayoutKind,
                    };
                }));
            }

            await Task.WhenAll(populateTasks).ConfigureAwait(false);
        }

        /// <summary>
        /// Nothing is added, and HasAnyAssets stays unchanged, unless the group is non-null, has a
        /// definition and has at least one tile. The header and every tile, with no 12-tile cap,
        /// are added straight to the staging list, not wrapped in a container.
        /// </summary>
        private void PopulateSingleCollectionResults(SearchGroupDataModel searchGroupDataModel)
        {
            if (searchGroupDataModel != null &&
                SearchGroupsDefinitions.TryGetValue(searchGroupDataModel.GroupCodename, out SearchGroupDefinition searchGroupDefinition) &&
                searchGroupDataModel.Tiles?.Any() == true)
            {
                var headerText = !string.IsNullOrEmpty(searchGroupDataModel.GroupDisplayName) ? searchGroupDataModel.GroupDisplayName : stringsService.Format($"sdk.{searchGroupDefinition.Translation}");
                var singleCollectionModel = new SearchHeaderTileModel
                {
                    HeaderText = headerText,
                    MobileLayoutKind = "search-header"
                };

                Model.HasAnyAssets = true;
                modelTilesInitalizer.Add(singleCollectionModel);

                var concreteGroupTiles = tileModelFactory.CreateTileModels(searchGroupDataModel.Tiles, searchGroupDefinition.TileLayoutKind);
                modelTilesInitalizer.AddRange(concreteGroupTiles);

                // The "recommended-vod-asset" layout reads the MaxPosterCellsInRow resource. Every
                // other layout reads MaxPhotoCellsInRow.
                var itemsInRowCount = searchGroupDefinition.TileLayoutKind == "recommended-vod-asset"
                    ? Application.Current.Resources.TryGetResource<OnIdiom<int>>("MaxPosterCellsInRow")
                    : Application.Current.Resources.TryGetResource<OnIdiom<int>>("MaxPhotoCellsInRow");
                Model.MaxItemsPerRow = itemsInRowCount;
            }
        }

        /// <summary>
        /// The channels come from the search group whose codename is "channels". The container is
        /// created every time but added to the staging list only when there is at least one channel
        /// tile.
        /// </summary>
        private void PopulateChannels(SearchResultModel result)
        {
            var searchChannelsContainerTileModel = new SearchChannelContainerTileModel
            {
                MobileLayoutKind = "search-channels-container"
            };

            var channelTiles = result.SearchGroups?.FirstOrDefault(g => g.GroupCodename == "channels")?.Tiles;
            Model.HasAnyChannels = channelTiles is not null && channelTiles.Any();

            if (Model.HasAnyChannels)
            {
                var concreteGroupTiles = tileModelFactory.CreateTileModels(channelTiles, "search-channel").ToList();
                searchChannelsContainerTileModel.Channels = new ThreadSafeObservableCollection<IBaseTileModel>(concreteGroupTiles);
                // The insert index depends on HasAnyTags, which PopulateTags has already set. The
                // channels container sits at 1 when a tag container is present and at 0 otherwise.
                var insertIndex = Model.HasAnyTags == true ? 1 : 0;
                modelTilesInitalizer.Insert(insertIndex, searchChannelsContainerTileModel);

                var channelsCount = channelTiles.Count();
                // The header text is formatted with the number of channel tiles, passed as
                // channelsCount.
                searchChannelsContainerTileModel.SearchChannelsHeaderText = stringsService.Format("sdk.searchChannels", new { channelsCount });
            }

            searchChannelsContainerTileModel.HasAnyChannels = Model.HasAnyChannels;
        }

        /// <summary>
        /// A snapshot of AllTiles is taken first, because the collections may change while a newer
        /// search runs. If enumeration throws, the update is abandoned. The permission check and
        /// the watching-progress update then run at the same time over the same snapshot.
        /// </summary>
        private async Task SetStatusesAndPlayButtonAsync()
        {
            IList<TalladexBaseTileModel> allTiles;
            try
            {
                allTiles = AllTiles.ToList();
            }
            catch (InvalidOperationException)
            {
                // Collection was changed in the meantime
                return;
            }

            await Task.WhenAll
            (
                Task.Run(async () =>
                {
                    // One permission request covers all tiles, and the answers are matched back by
                    // codename. A tile with no entry keeps its current permissions.
                    var permissionResponses = await permissionService.CheckUserPermissionAsync(allTiles).ConfigureAwait(false);
                    foreach (var tile in allTiles)
                    {
                        if (permissionResponses.TryGetValue(tile.Codename, out PermissionResponse permissionResponse))
                        {
                            tile.SetPermissions(permissionResponse, userManager.IsLoggedIn);
                        }
                    }
                }),
                continueContentsManager.GetAndUpdateWatchingProgressAsync(allTiles)
            )
            .ConfigureAwait(false);
        }
    }
}
