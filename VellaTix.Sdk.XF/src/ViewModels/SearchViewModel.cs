/*
 * Drives a search page. With an empty query it shows the signed-in user's query history; otherwise
 * it calls the search service and turns the response into carousels of tags, channels and asset
 * groups held in Realm-backed live data. Searches run on thread-pool tasks, a one-slot semaphore
 * lets only one run at a time, and a query equal to the last one is skipped. Model resets and
 * result population are sent to the main thread. Page visibility decides whether a finished search
 * is applied; results that arrive while the page is hidden are dropped.
 */
namespace VellaTix.Sdk.XF.ViewModels;

using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using Realms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

public class SearchViewModel : BaseController<SearchModel>, IAppearingAsync, IDisappearing
{
    private readonly IQueryHistoryApiService queryHistoryApiService;
    private readonly IResponseHandler responseHandler;
    private readonly ISearchService searchService;
    private readonly IStringsService stringsService;
    private readonly IUserManager userManager;
    private readonly ILiveDataDb liveDataDb;
    private readonly ISearchSettingsConfiguration<SearchGroupDefinition> searchSettingsConfiguration;
    private bool isKeyboardHidden;
    private bool isPageVisible;

    /// <summary>
    /// The last query that was actually searched; an empty string means none. It is cleared when
    /// history is shown and when a result is dropped because the page is hidden, so the next search
    /// runs even with the same text.
    /// </summary>
    private string previousSearchQuery = "";

    protected Dictionary<string, SearchGroupDefinition> SearchGroupsDefinitions;
    /// <summary>
    /// One slot, so only one UpdateSearchModelAsync body runs at a time; later calls wait instead
    /// of overlapping.
    /// </summary>
    private readonly SemaphoreSlim searchSemaphore = new(1, 1);

    private readonly IDisposable playerAssetUpdateSubscription;
    private string playingAssetCodename;

    /// <summary>
    /// A scratch list of carousels for the search being populated. Tags are added first, channels
    /// are inserted next, and groups are appended. After each write into the live data, the list is
    /// replaced with a new one.
    /// </summary>
    private List<SearchCarouselLiveData> modelTilesInitalizer = new(8);

    private ICommand searchCommand;
    private ICommand lastSearchQueryClickCommand;
    private Action onSearchUpdated;
    private bool disposed;

    public SearchViewModel(
        IParentalControlManager parentalControlManager,
        IQueryHistoryApiService queryHistoryApiService,
        IResponseHandler responseHandler,
        ISearchService searchService,
        ISearchSettingsConfiguration<SearchGroupDefinition> searchSettingsConfiguration,
        IStringsService stringsService,
        IUserManager userManager,
        ILiveDataDb liveDataDb)
    {
        this.queryHistoryApiService = queryHistoryApiService;
        this.responseHandler = responseHandler;
        this.searchService = searchService;
        this.stringsService = stringsService;
        this.userManager = userManager;
        this.liveDataDb = liveDataDb;
        this.searchSettingsConfiguration = searchSettingsConfiguration;

        SetCommands();
        Model.PageLiveData = GetLiveData();

        SearchGroupsDefinitions = this.searchSettingsConfiguration.GroupCodenamesDictionary;
        Model.IsParentalInfoVisible = parentalControlManager.ParentalControl.IsParentalControlEnabled;
        Model.LiveSearchWaitMilliseconds = this.searchSettingsConfiguration.LiveSearchWaitMilliseconds;
        Model.QueryHistoryLimit = this.searchSettingsConfiguration.HistoryLimit;
    }

    public async Task OnAppearingAsync()
    {
        isPageVisible = true;

        // On first appearance or with an empty query, history is shown. IsLoaded is set before the
        // await, so later appearances with a query take the branch below.
        if (string.IsNullOrWhiteSpace(Model.Query) || !IsLoaded)
        {
            IsLoaded = true;

            await Task.Run(async () =>
            {
                await GetQueryHistoryAsync().ConfigureAwait(false);
            }).ConfigureAwait(false);
        }
        else if (this.previousSearchQuery != Model.Query)
        {
            await Task.Run(UpdateSearchModelAsync).ConfigureAwait(false);
        }
    }

    private SearchPageLiveData GetLiveData()
    {
        ThreadUtil.AssertMainThread();

        // Only the live-data object is kept from the returned pair; the assertion above makes the
        // constructor a main-thread-only call.
        var (realm, searchPageLiveData) = liveDataDb.GetOrCreate(nameof(SearchPageLiveData), () => new SearchPageLiveData());

        return searchPageLiveData;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        // Set before the semaphore is disposed, so searches that check the flag later return early
        // and skip releasing it.
        disposed = true;

        if (disposing)
        {
            this.searchSemaphore.Dispose();
        }

        base.Dispose(disposing);
    }

    public ICommand SearchCommand
    {
        get => this.searchCommand;
        private set
        {
            if (Equals(searchCommand, value))
            {
                return;
            }

            this.searchCommand = value;
            OnPropertyChanged();
        }
    }

    public ICommand LastSearchQueryClickCommand
    {
        get => this.lastSearchQueryClickCommand;
        private set
        {
            if (Equals(lastSearchQueryClickCommand, value))
            {
                return;
            }

            this.lastSearchQueryClickCommand = value;
            OnPropertyChanged();
        }
    }

    protected override void SetCommands()
    {
        this.SearchCommand = new AsyncCommand(async () =>
        {
            await Task.Run(UpdateSearchModelAsync).ConfigureAwait(false);
        });

        this.LastSearchQueryClickCommand = new AsyncCommand<UserHistoryResponse>(async (queryData) =>
        {
            // The tapped history entry's processed query becomes the current query and is searched
            // as if it had been typed.
            Model.Query = queryData.ProcessedQuery;
            await Task.Run(async () =>
            {
                await UpdateSearchModelAsync().ConfigureAwait(false);
            }).ConfigureAwait(false);
        });
    }

    public async Task GetQueryHistoryAsync()
    {
        // Forgetting the last query means the next non-empty query is searched even if it matches
        // the previous one.
        this.previousSearchQuery = "";

        // Signed-out users get no history request; the result panels are hidden and the history
        // list is left unchanged.
        if (!this.userManager.IsLoggedIn)
        {
            Model.IsNoResultsLoggedVisible = false;
            Model.IsResultsVisible = false;
            Model.IsNoResultsNotLoggedVisible = false;
            return;
        }

        var response = await this.queryHistoryApiService.GetUserHistoryAsync(new GetUserHistoryArgs
        {
            Page = 1,
            Limit = Model.QueryHistoryLimit
        }).ConfigureAwait(false);

        // The success callback replaces the history list, shows it only when it is non-empty, and
        // hides every result and info panel.
        await this.responseHandler.HandleAsync(response,
            () =>
            {
                Model.LastSearchQueryList = new ObservableCollection<UserHistoryResponse>(response.ApiResponse.History);
                Model.IsLastSearchQueryVisible = Model.LastSearchQueryList.Count > 0;

                Model.IsNoResultsLoggedVisible = false;
                Model.IsResultsVisible = false;
                Model.IsNoResultsNotLoggedVisible = false;
                Model.IsFuzzySearchInfoVisible = false;
            }).ConfigureAwait(false);
    }

    public Action OnSearchUpdated
    {
        get => this.onSearchUpdated;
        set
        {
            if (Equals(onSearchUpdated, value))
            {
                return;
            }

            this.onSearchUpdated = value;
            OnPropertyChanged();
        }
    }

    private async Task UpdateSearchModelAsync()
    {
        // Turned on before waiting for the semaphore, so the indicator also shows while a call is
        // queued behind another search.
        IsLoadingIndicatorVisible = true;

        try
        {
            await this.searchSemaphore.WaitAsync();
            this.isKeyboardHidden = false;
            Model.IsLastSearchQueryVisible = false;

            // Checked after the wait, because the view model may be disposed while a call is
            // queued.
            if (disposed)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(Model.Query))
            {
                await GetQueryHistoryAsync().ConfigureAwait(false);
                return;
            }

            // An unchanged query needs no new search, for example a second search tap with the
            // same text.
            if (this.previousSearchQuery == Model.Query)
            {
                return;
            }

            // Recorded before the search completes, so a queued call with the same text returns at
            // the check above.
            this.previousSearchQuery = Model.Query;

            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                Model.ResetResultsData();
            });

            // The search runs off the main thread; only model changes are sent back to it.
            var result = await this.searchService.SearchAsync(Model.Query).ConfigureAwait(false);

            if (disposed)
            {
                return;
            }

            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                // The page was hidden during the search, so the result is dropped and the query
                // forgotten; OnAppearingAsync then runs it again.
                if (!isPageVisible)
                {
                    this.previousSearchQuery = "";
                    return;
                }

                PopulateSearchResults(result);

                // OnSearchUpdated is invoked only on iOS, after the results are populated.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    OnSearchUpdated?.Invoke();
                }
            });
        }
        finally
        {
            // After disposal neither the semaphore nor the indicator is touched, because the
            // semaphore may already be disposed.
            if (!disposed)
            {
                IsLoadingIndicatorVisible = false;
                this.searchSemaphore.Release();
            }
        }
    }

    private void PopulateSearchResults(SearchResponse result)
    {
        if (!isPageVisible)
        {
            return;
        }

        PopulateTags(result);
        // The realm stays open until the method returns, which covers the lookups and the write
        // below.
        using var realm = liveDataDb.GetRealm();
        PopulateChannels(result, realm);

        // The channels group and empty groups are excluded here, and PopulateGroupedResults checks
        // both conditions again.
        var groupResults = result.SearchGroups
            .Where(s => s.GroupCodename != "channels" && s.TilesCount > 0)
            .ToList();

        PopulateGroupedResults(groupResults, realm);

        // Without live data there is nothing to write to, so the visibility flags keep their
        // values.
        if (Model.PageLiveData is null)
        {
            return;
        }

        // Clear and AddRange run in one write transaction, so the old carousels are replaced by
        // the new set together.
        realm.Write(() =>
        {
            Model.PageLiveData.Items.Clear();
            Model.PageLiveData.Items.AddRange(modelTilesInitalizer);
        });

        modelTilesInitalizer = new List<SearchCarouselLiveData>();

        // For example, with no tags, channels or assets and a signed-in user, only the logged-in
        // no-results panel shows. Fuzzy-search info shows only when there are results.
        Model.IsResultsVisible = Model.HasAnyTags || Model.HasAnyChannels || Model.HasAnyAssets;
        Model.IsLastSearchQueryVisible = false;
        Model.IsNoResultsLoggedVisible = !Model.IsResultsVisible && userManager.IsLoggedIn;
        Model.IsNoResultsNotLoggedVisible = !Model.IsResultsVisible && !userManager.IsLoggedIn;
        Model.IsFuzzySearchInfoVisible = result.IsFuzzySearch && Model.IsResultsVisible;
    }

    private void PopulateTags(SearchResponse result)
    {
        var tagsLiveData = new SearchCarouselLiveData();

        // A null or empty tag list counts as no tags. HasAnyTags is set either way and is read by
        // PopulateChannels, so tags must be populated first.
        bool hasAnyTags = result.Tags?.Any() == true;
        if (hasAnyTags)
        {
            foreach (var tag in result.Tags)
            {
                tagsLiveData.Tags.Add(new SearchTagTileModel
                {
                    Tag = this.searchSettingsConfiguration.GetFormattedTag(tag),
                    Query = Model.Query
                });
            }

            modelTilesInitalizer.Add(tagsLiveData);
        }

        Model.HasAnyTags = hasAnyTags;
    }

    private void PopulateGroupedResults(IList<SearchGroupResult> results, Realm realm)
    {
        foreach (var group in results.WhereNotNull())
        {
            // A group is skipped when it is empty, is the channels group, has no definition for
            // its codename, or has null or empty tiles.
            if (group.TilesCount < 1 || group.GroupCodename == "channels")
            {
                continue;
            }

            if (!SearchGroupsDefinitions.TryGetValue(group.GroupCodename, out var definition))
            {
                continue;
            }

            if (group.Tiles?.Any() != true)
            {
                continue;
            }

            // This line only ever sets the flag to true.
            Model.HasAnyAssets = true;

            // The server's display name is used when present; otherwise the definition's
            // translation key, prefixed with "sdk.", is formatted.
            var header = !string.IsNullOrEmpty(group.GroupDisplayName)
                   ? group.GroupDisplayName
                   : stringsService.Format("sdk." + definition.Translation);

            var liveData = new SearchCarouselLiveData
            {
                TemplateSelectorKey = definition.ContainerSelectorKey,
                HeaderText = header
            };

            liveData.TilesArgs.AddRange(
                from result in @group.Tiles
                select result.Id);

            liveData.TileWidth = liveData.Items.FirstOrDefault()?.TileWidth ?? 0;
            // Only the first 12 IDs are loaded as visible tiles, so the arrow appears only when
            // there are more; for example, 13 tiles gives true and 12 gives false.
            liveData.IsSubheaderArrowVisible = group.Tiles.Count > 12;
            liveData.DestinationPage = definition.DestinationPage;

            // Cached asset live data is looked up for the first 12 IDs, while all IDs remain in
            // TilesArgs.
            var dbVisibleTiles = realm.FindMany<AssetLiveData>(liveData.TilesArgs.Take(12));
            liveData.Items.AddRange(dbVisibleTiles);

            modelTilesInitalizer.Add(liveData);
        }
    }

    private void PopulateChannels(SearchResponse result, Realm realm)
    {
        var liveData = new SearchCarouselLiveData();
        var channelsIds = result.SearchGroups
            .FirstOrDefault(g => g.GroupCodename == "channels")
            ?.Tiles;

        // A missing channels group, null tiles or an empty list all give false.
        Model.HasAnyChannels = channelsIds?.Any() ?? false;

        if (Model.HasAnyChannels && channelsIds != null)
        {
            var channels = realm.FindMany<AssetLiveData>(channelsIds.Select(x => x.Id));
            liveData.Channels.AddRange(channels);

            // The scratch list holds at most the tags carousel at this point, so channels go right
            // after tags or first; groups are appended later.
            var insertIndex = Model.HasAnyTags ? 1 : 0;
            modelTilesInitalizer.Insert(insertIndex, liveData);

            // The header counts every channel ID in the response, not only those found in the
            // realm.
            var channelsCount = channelsIds.Count;

            liveData.HeaderText = this.stringsService.Format("sdk.searchChannels", new { count = channelsCount });
        }
    }

    #region IDisappearing

    public void OnDisappearing()
    {
        // An in-flight search sees this flag and drops its result instead of filling a hidden
        // page.
        isPageVisible = false;
    }

    #endregion
}
