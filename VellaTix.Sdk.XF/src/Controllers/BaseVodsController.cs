/*
 * Builds and pages a listing of tiles on a shared VodsModel. It prepares sort options and
 * category/subcategory filter models, turns the current selections into a sort list and a list of
 * category codenames, and asks the subclass's GetTilesAsync for a page of tiles. Each page is
 * added on the main thread, followed by a refresh of permissions and watching progress for those
 * tiles. Filter buttons open a modal or popup, and a new choice there resets paging and reloads. A
 * player-asset subscription keeps each tile's IsWatched flag matched to the playing asset, and
 * disposal sets a flag that makes pending loads stop early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Video.Contracts.Messages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Every member casts base.Model to VodsModel, so TModel must derive from it. PaginationModel
    /// satisfies IPaginationContent.
    /// </summary>
    public abstract class BaseVodsController<TModel> : BaseController<TModel>, IPaginationContent
        where TModel : VodsModel, new()
    {
        protected readonly IAnalyticsService analyticsService;

        protected readonly IContinueContentsManager continueContentsManager;

        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;

        protected readonly INavigationService navigationService;

        protected readonly IPermissionService permissionService;

        protected readonly IStringsService stringsService;

        protected readonly ITilesApiConnector tilesApiConnector;

        protected readonly IUserManager userManager;

        protected readonly IVodService vodService;

        protected readonly IUserStateManager userStateManager;

        protected readonly IWatchingAssetManager watchingAssetManager;

        /// <summary>
        /// Set once by Dispose. IncrementalLoadTilesAsync checks it before and after fetching, so a
        /// load that completes after disposal leaves the tiles untouched.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Stops a second modal or popup from being opened. It is set when one opens and cleared
        /// only when that model's selection stream completes.
        /// </summary>
        private bool isFilterOpened;

        /// <summary>
        /// Codename of the asset the player last reported. It is seeded in the constructor and
        /// replaced by OnPlayerAssetUpdatedAsync.
        /// </summary>
        private string playingAssetCodename;

        /// <summary>
        /// Player asset subscription created in the constructor and released by Dispose(true).
        /// </summary>
        private readonly IDisposable playerAssetUpdateSubscription;

        /// <summary>
        /// Null, or a one-item list holding Parameters.CollectionCodename, passed to every category
        /// query. It stays null until InitSortModel runs, so queries made before that are not
        /// limited to a collection.
        /// </summary>
        protected IEnumerable<string> orCollectionCodenames;

        /// <summary>
        /// Single slot that ShowFilterModalAsync waits on for only 10 ms. A tap that arrives while
        /// another is being handled is dropped, not queued.
        /// </summary>
        private readonly SemaphoreSlim showFilterSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Scratch list for forced reloads. Tiles are gathered here, copied into a new Tiles
        /// collection in one assignment, and then the list is cleared again.
        /// </summary>
        protected IList<IBaseTileModel> tilesModelInitializer = new List<IBaseTileModel>();

        /// <summary>
        /// Template copied into PaginationModel on each forced reload.
        /// </summary>
        protected PaginationModel defaultPaginationModel = CalleLinConstants.Pagination.DefaultModel;

        /// <summary>
        /// The "all" option for each category type, keyed by the first Genre and first Subcategory
        /// codenames. CreateFilterModel returns an empty model for any type missing from this map.
        /// </summary>
        private readonly IDictionary<string, FilterOptionModel> defaultFilters = new Dictionary<string, FilterOptionModel>();

        /// <summary>
        /// Replaced with a fresh copy of defaultPaginationModel whenever a forced reload starts.
        /// </summary>
        public virtual PaginationModel PaginationModel { get; set; }

        /// <summary>
        /// Implemented by subclasses to fetch one page. It receives the selected category codenames
        /// and at most one sort entry. An empty result makes IncrementalLoadTilesAsync report that
        /// no more items were added.
        /// </summary>
        protected abstract Task<List<IBaseTileModel>> GetTilesAsync(List<string> andCategoryCodenames, List<SortInfo> sortInfo);

        protected BaseVodsController(IAnalyticsService analyticsService, IContinueContentsManager continueContentsManager, INavigationService navigationService, IPermissionService permissionService, IPlayerManagerService playerManagerService, IStringsService stringsService, ITilesApiConnector tilesApiConnector, IUserManager userManager, IVodService vodService, IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, IUserStateManager userStateManager, IWatchingAssetManager watchingAssetManager)
        {
            this.analyticsService = analyticsService;
            this.continueContentsManager = continueContentsManager;
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.permissionService = permissionService;
            this.stringsService = stringsService;
            this.tilesApiConnector = tilesApiConnector;
            this.userManager = userManager;
            this.vodService = vodService;
            this.userStateManager = userStateManager;
            this.watchingAssetManager = watchingAssetManager;
            // The delegate is async, and its task is not awaited by the subscription itself.
            this.playerAssetUpdateSubscription = playerManagerService.PlayerAssetUpdated.Subscribe(async delegate(IPlayAssetModel x)
            {
                await this.OnPlayerAssetUpdatedAsync(x);
            });
            // When the player scope is live, this picks up the asset already loaded in the player.
            // It is null if that model has no asset details.
            if (playerManagerService.PlayerScopeIsLife)
            {
                playingAssetCodename = playerManagerService.Resolve<IPlayerModelUpdater>().Model.AssetDetails?.Codename;
            }
            // Default filters are filled before commands exist, because every later
            // CreateFilterModel call looks them up.
            this.SetDefaultFilters();
            this.SetCommands();
        }

        /// <summary>
        /// Each command opens the filter UI for its type. The can-execute predicates read the
        /// model's visibility flags each time they are evaluated.
        /// </summary>
        protected override void SetCommands()
        {
            ((VodsModel)base.Model).ShowSortFilterCommand = new Command(async () =>
            {
                await this.ShowFilterModalAsync(FilterType.Sort).ConfigureAwait(continueOnCapturedContext: false);
            }, () => ((VodsModel)base.Model).IsSortButtonVisible);
            ((VodsModel)base.Model).ShowCategoryFilterCommand = new Command(async () =>
            {
                await this.ShowFilterModalAsync(FilterType.Category).ConfigureAwait(continueOnCapturedContext: false);
            }, () => ((VodsModel)base.Model).IsCategoryFilterVisible);
            ((VodsModel)base.Model).ShowSubcategoryFilterCommand = new Command(async () =>
            {
                await this.ShowFilterModalAsync(FilterType.Subcategory).ConfigureAwait(continueOnCapturedContext: false);
            }, () => ((VodsModel)base.Model).IsSubcategoryFilterVisible);
        }

        /// <summary>
        /// Most later steps dereference Parameters without a null check, so this must be called
        /// before InitSortModel, InitFilterModelAsync or any load.
        /// </summary>
        public virtual void SetParameter(VodsPageParameters parameters)
        {
            ((VodsModel)base.Model).Parameters = parameters;
        }

        /// <summary>
        /// Builds the sort choices and selects one. By default PublishDate descending is selected.
        /// With OrderType set to Alphabetical, the newest option is unselected, Title is selected
        /// and SelectedIndex becomes 1.
        /// </summary>
        protected void InitSortModel()
        {
            this.orCollectionCodenames = (string.IsNullOrWhiteSpace(((VodsModel)base.Model).Parameters.CollectionCodename) ? null : new List<string> { ((VodsModel)base.Model).Parameters.CollectionCodename });
            SortOptionModel sortOptionModel = new SortOptionModel
            {
                Index = 0,
                IsSelected = true,
                Codename = "PublishDate",
                Name = stringsService.Format("sdk.sortFromNewest"),
                Descending = true
            };
            SortOptionModel sortOptionModel2 = new SortOptionModel
            {
                Index = 1,
                IsSelected = false,
                Codename = "Title",
                Name = stringsService.Format("sdk.sortAlphabetically"),
                Descending = false
            };
            SortOptionModel sortOptionModel3 = new SortOptionModel
            {
                Index = 2,
                IsSelected = false,
                Codename = "PlayCounts",
                Name = stringsService.Format("sdk.sortMostPopular"),
                Descending = true
            };
            SortOptionModel sortOptionModel4 = new SortOptionModel
            {
                Index = 3,
                IsSelected = false,
                Codename = "Year",
                Name = stringsService.Format("sdk.sortProductionYear"),
                Descending = true
            };
            // The first three options are always offered. The production-year option is added only
            // when the collection codename is not "local-vods"; option Index values keep their
            // fixed 0 to 3 positions either way.
            List<SortOptionModel> list = new List<SortOptionModel> { sortOptionModel, sortOptionModel2, sortOptionModel3 };
            if (((VodsModel)base.Model).Parameters.CollectionCodename != "local-vods")
            {
                list.Add(sortOptionModel4);
            }
            // Starts as the default selection and is kept when Parameters.OrderType has no value.
            SortOptionModel sortOptionModel5 = sortOptionModel;
            if (((VodsModel)base.Model).Parameters.OrderType.HasValue)
            {
                switch (((VodsModel)base.Model).Parameters.OrderType.Value)
                {
                case MoviesInCollectionOrderType.Alphabetical:
                    sortOptionModel.IsSelected = false;
                    sortOptionModel5 = sortOptionModel2;
                    break;
                case MoviesInCollectionOrderType.MostPopular:
                    sortOptionModel.IsSelected = false;
                    sortOptionModel5 = sortOptionModel3;
                    break;
                case MoviesInCollectionOrderType.ProductionYear:
                    sortOptionModel.IsSelected = false;
                    sortOptionModel5 = sortOptionModel4;
                    break;
                default:
                    sortOptionModel.IsSelected = false;
                    sortOptionModel5 = sortOptionModel;
                    break;
                }
                // Every branch first clears the default, so exactly one option ends up selected.
                // In the default branch, the same option is cleared and then reselected.
                sortOptionModel5.IsSelected = true;
            }
            VodsModel obj = (VodsModel)base.Model;
            // Each option is wrapped in a SelectOptionModel whose Source holds the original
            // SortOptionModel. This lets a selection map back to the sort field and direction.
            SortSelectModel sortSelectModel = new SortSelectModel();
            ((FilterSelectModel<SortOptionModel>)sortSelectModel).SelectedIndex = sortOptionModel5.Index;
            ((FilterSelectModel<SortOptionModel>)sortSelectModel).SelectedFilter = sortOptionModel5;
            ((FilterSelectModel<SortOptionModel>)sortSelectModel).OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<SortOptionModel>>((from o in list
                select new SelectOptionModel<SortOptionModel>
                {
                    Index = o.Index,
                    Name = o.Name,
                    IsSelected = o.IsSelected,
                    Source = o
                }).ToList());
            obj.SortModel = sortSelectModel;
        }

        /// <summary>
        /// A forced reload gathers the new page into the scratch list, then replaces Tiles with a
        /// new collection. Otherwise the next page is appended directly to the bound Tiles.
        /// StartDataLoad and FinishDataLoad bracket both paths.
        /// </summary>
        public virtual async Task LoadDataAsync(bool forceReload = false)
        {
            StartDataLoad(true);
            if (forceReload)
            {
                // Cleared first so that tiles left from an earlier interrupted reload are not
                // carried into the new collection.
                tilesModelInitializer.Clear();
                await this.IncrementalLoadTilesAsync(forceReload, tilesModelInitializer).ConfigureAwait(continueOnCapturedContext: false);
                ((VodsModel)base.Model).Tiles = new ThreadSafeObservableCollection<IBaseTileModel>(tilesModelInitializer);
                tilesModelInitializer.Clear();
            }
            else
            {
                await this.IncrementalLoadTilesAsync(false, null).ConfigureAwait(continueOnCapturedContext: false);
            }
            FinishDataLoad();
            // After loading, region-related user data is refreshed only when geo product
            // restrictions are enabled.
            if (configurationContainer.Configuration.IsGeoProductRestrictionsEnabled)
            {
                userStateManager.UpdateInfoAboutDataRelatedWithRegion("Vods");
            }
        }

        /// <summary>
        /// Both default options use Index 0, which IncrementalLoadTilesAsync treats as "no filter".
        /// CreateFilterModel marks them selected when nothing else is preselected.
        /// </summary>
        protected void SetDefaultFilters()
        {
            defaultFilters[CalleLinConstants.CategoriesCodenames.Genre[0]] = new FilterOptionModel
            {
                Index = 0,
                IsSelected = false,
                Codename = "all-categories",
                Name = stringsService.Format("sdk.allcategoriesVod")
            };
            defaultFilters[CalleLinConstants.CategoriesCodenames.Subcategory[0]] = new FilterOptionModel
            {
                Index = 0,
                IsSelected = false,
                Codename = "all-genres",
                Name = stringsService.Format("sdk.allGenresVod")
            };
        }

        /// <summary>
        /// Uses the given tiles, or all current tiles when none are passed, and keeps only
        /// TalladexBaseTileModel items. Permissions are checked with one call for the whole list,
        /// applied by codename, and then watching progress is refreshed.
        /// </summary>
        protected async Task UpdatePlayButtonsAsync(IEnumerable<IBaseTileModel> tileModels = null)
        {
            IList<TalladexBaseTileModel> list;
            try
            {
                list = (from m in tileModels ?? ((VodsModel)base.Model).Tiles
                    where m is TalladexBaseTileModel
                    select m).Cast<TalladexBaseTileModel>().ToList();
            }
            catch (InvalidOperationException)
            {
                // If enumerating the tiles throws InvalidOperationException, the whole update is
                // skipped, including the progress refresh.
                return;
            }
            IDictionary<string, PermissionResponse> obj = await permissionService.CheckUserPermissionAsync(list).ConfigureAwait(continueOnCapturedContext: false);
            foreach (TalladexBaseTileModel item in list)
            {
                // A tile without a codename cannot be matched to a permission entry. It is logged
                // and left unchanged.
                if (string.IsNullOrWhiteSpace(((BaseTileModel)item).Codename))
                {
                    Logger.WriteLine("Something wrong with, item.Codename shouldn't be null", "e:\\dev\\app-sample-droid\\src\\VellaTix.Sdk.XF\\Controllers\\BaseVodsController.cs", "UpdatePlayButtonsAsync", 257);
                    continue;
                }
                PermissionResponse value;
                // Tiles missing from the response keep their previous permissions.
                if (obj.TryGetValue(((BaseTileModel)item).Codename, out value))
                {
                    item.SetPermissions(value, userManager.IsLoggedIn);
                }
            }
            // Progress is refreshed for the same filtered list, whether or not the tiles had
            // permission entries.
            await continueContentsManager.GetAndUpdateWatchingProgressAsync(list).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// One request fetches categories of both types for the "vod" and "ser" kinds. Option
        /// counts include the "all" entry, so 1 or 2 means at most one real category. In that case
        /// the category filter stays hidden and subcategories are built from the same response.
        /// Above 2, the category filter is shown, and subcategories are fetched separately if a
        /// category is already preselected.
        /// </summary>
        protected async Task InitFilterModelAsync()
        {
            string productCodename = ((VodsModel)base.Model).Parameters?.ProductCodename;
            IList<TileCategory> categories = await tilesApiConnector.GetCategoriesAsync(new string[2] { "vod", "ser" }, orCollectionCodenames, new string[2]
            {
                CalleLinConstants.CategoriesCodenames.Genre[0],
                CalleLinConstants.CategoriesCodenames.Subcategory[0]
            }, null, productCodename, ((VodsModel)base.Model).Parameters.ProductType.GetValueOrDefault(), ((VodsModel)base.Model).Parameters.ShowPurchasedVods.GetValueOrDefault()).ConfigureAwait(continueOnCapturedContext: false);
            ((VodsModel)base.Model).CategoryFilterModel = CreateFilterModel(CalleLinConstants.CategoriesCodenames.Genre[0], categories);
            // Zero when CreateFilterModel returned an empty model; then neither branch runs and
            // both filters stay as they were.
            int optionsCount = ((VodsModel)base.Model).CategoryFilterModel.OptionsList?.Count ?? 0;
            // Example: options [all, Action] gives a count of 2, so subcategories are taken from
            // this response. They are shown only if there are more options than "all".
            if (optionsCount == 1 || optionsCount == 2)
            {
                ((VodsModel)base.Model).SubcategoryFilterModel = CreateFilterModel(CalleLinConstants.CategoriesCodenames.Subcategory[0], categories);
                ((VodsModel)base.Model).IsSubcategoryFilterVisible = (((VodsModel)base.Model).SubcategoryFilterModel.OptionsList?.Count ?? 0) > 1;
            }
            else if (optionsCount > 2)
            {
                ((VodsModel)base.Model).IsCategoryFilterVisible = true;
                // SelectedIndex is above 0 only when Parameters.CategoryCodename matched a
                // category in CreateFilterModel.
                if (((VodsModel)base.Model).CategoryFilterModel.SelectedIndex > 0)
                {
                    await this.UpdateSubcategoriesAsync(((VodsModel)base.Model).CategoryFilterModel.SelectedFilter.Codename).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
        }

        /// <summary>
        /// Returns true only when a non-empty page was added. Sort and category selections are read
        /// fresh from the model on every call. For example, with category A at index 3, subcategory
        /// at index 0 and Parameters.CategoryCodename B, GetTilesAsync receives [A, B].
        /// </summary>
        protected virtual async Task<bool> IncrementalLoadTilesAsync(bool forceReload = false, IList<IBaseTileModel> modelInitalizer = null)
        {
            if (disposed)
            {
                base.IsLoadingIndicatorVisible = false;
                return false;
            }
            base.IsLoadingIndicatorVisible = true;
            bool hasMoreItems = false;
            if (forceReload)
            {
                // Forced reloads restart paging from a copy, so the default template itself is
                // never changed.
                PaginationModel = new PaginationModel(defaultPaginationModel);
            }
            List<SortInfo> list = new List<SortInfo>();
            SortOptionModel selectedFilter = ((FilterSelectModel<SortOptionModel>)((VodsModel)base.Model).SortModel)?.SelectedFilter;
            // Only one sort entry is sent: the selected option's field, with Desc or Asc taken
            // from its Descending flag.
            if (!string.IsNullOrEmpty(selectedFilter?.Codename))
            {
                list.Add(new SortInfo
                {
                    Direction = (selectedFilter.Descending ? SortDirection.Desc : SortDirection.Asc),
                    Field = selectedFilter.Codename
                });
            }
            List<string> list2 = new List<string>();
            // A null filter model passes the index test because null is not 0, but the
            // SelectedFilter null check then stops it.
            if (((FilterSelectModel<FilterOptionModel>)((VodsModel)base.Model).CategoryFilterModel)?.SelectedIndex != 0 && ((FilterSelectModel<FilterOptionModel>)((VodsModel)base.Model).CategoryFilterModel)?.SelectedFilter != null)
            {
                list2.Add(((FilterSelectModel<FilterOptionModel>)((VodsModel)base.Model).CategoryFilterModel).SelectedFilter.Codename);
            }
            if (((FilterSelectModel<FilterOptionModel>)((VodsModel)base.Model).SubcategoryFilterModel)?.SelectedIndex != 0 && ((FilterSelectModel<FilterOptionModel>)((VodsModel)base.Model).SubcategoryFilterModel)?.SelectedFilter != null)
            {
                list2.Add(((FilterSelectModel<FilterOptionModel>)((VodsModel)base.Model).SubcategoryFilterModel).SelectedFilter.Codename);
            }
            // A category passed in through the page parameters is added until a filter choice in
            // the modal clears it.
            if (!string.IsNullOrEmpty(((VodsModel)base.Model).Parameters.CategoryCodename))
            {
                list2.Add(((VodsModel)base.Model).Parameters.CategoryCodename);
            }
            List<IBaseTileModel> tiles = await this.GetTilesAsync(list2, list).ConfigureAwait(continueOnCapturedContext: false);
            // An empty page returns false and leaves the tiles untouched.
            if (tiles?.Count() == 0)
            {
                base.IsLoadingIndicatorVisible = false;
                return hasMoreItems;
            }
            // Checked again because disposal may have happened while GetTilesAsync was running.
            if (disposed)
            {
                base.IsLoadingIndicatorVisible = false;
                return hasMoreItems;
            }
            // Changes run on the main thread because Tiles is bound to the UI. On a forced reload,
            // the bound collection is cleared here even when the new tiles are going into the
            // scratch list.
            await MainThread.InvokeOnMainThreadAsync(delegate
            {
                if (forceReload)
                {
                    ((VodsModel)base.Model).Tiles.Clear();
                }
                hasMoreItems = true;
                // Targets the scratch list when the caller provides one, otherwise the bound
                // collection.
                IList<IBaseTileModel> list3 = modelInitalizer ?? ((VodsModel)base.Model).Tiles;
                foreach (IBaseTileModel item in tiles)
                {
                    list3.Add(item);
                }
            });
            // Subclass hook that receives only the page just loaded.
            UpdateNavigationParameterForTVodsTiles(tiles);
            // Handed to ExecuteTask rather than awaited, so this method returns without waiting
            // for permission and progress updates.
            UpdatePlayButtonsAsync(tiles).ExecuteTask();
            base.IsLoadingIndicatorVisible = false;
            return hasMoreItems;
        }

        private async Task OnPlayerAssetUpdatedAsync(IPlayAssetModel playAssetModel)
        {
            // A null asset model yields a null codename, which clears IsWatched on every tile
            // below.
            playingAssetCodename = ((IBaseTileModel)playAssetModel)?.Codename;
            foreach (TalladexBaseTileModel item in ((VodsModel)base.Model).Tiles.OfType<TalladexBaseTileModel>())
            {
                // Only the tile whose codename equals the playing asset's codename is marked
                // watched. All other tiles are cleared.
                item.IsWatched = (!string.IsNullOrWhiteSpace(playingAssetCodename) && ((BaseTileModel)item).Codename == playingAssetCodename);
            }
            // When the player reports no asset and no tile is marked, progress is refreshed for
            // the tile matching watchingAssetManager.WatchingAssetCodename.
            if (playAssetModel == null && !((VodsModel)base.Model).Tiles.OfType<TalladexBaseTileModel>().Any((TalladexBaseTileModel x) => x.IsWatched))
            {
                IEnumerable<IBaseTileModel> tileModels = ((VodsModel)base.Model).Tiles.Where((IBaseTileModel x) => x.Codename == watchingAssetManager.WatchingAssetCodename);
                await continueContentsManager.GetAndUpdateWatchingProgressAsync(tileModels).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Category and Subcategory open a modal, while Sort opens a popup, each under its own page
        /// codename. The semaphore is released once the selection subscription exists, not when the
        /// user picks something.
        /// </summary>
        private async Task ShowFilterModalAsync(FilterType filterType)
        {
            if (!(await showFilterSemaphore.WaitAsync(10).ConfigureAwait(continueOnCapturedContext: false)))
            {
                return;
            }
            string pageCodename = "FilterSelect";
            // The category model is the starting point; the branches below swap it for the
            // subcategory or sort model.
            IFilterSelectModel model = ((VodsModel)base.Model).CategoryFilterModel;
            bool doNotShowPopup = filterType != FilterType.Sort;
            if (filterType == FilterType.Category)
            {
                model.Title = stringsService.Format("sdk.chooseCategory");
            }
            else if (filterType == FilterType.Subcategory)
            {
                model = ((VodsModel)base.Model).SubcategoryFilterModel;
                model.Title = stringsService.Format("sdk.chooseGenre");
            }
            else if (filterType == FilterType.Sort)
            {
                pageCodename = "SortSelect";
                model = ((VodsModel)base.Model).SortModel;
                model.Title = stringsService.Format("sdk.sort");
            }
            if (doNotShowPopup && !isFilterOpened)
            {
                isFilterOpened = true;
                // BeginInvokeOnMainThread does not wait for the page to open, so the subscription
                // below can be made before the page appears.
                MainThread.BeginInvokeOnMainThread(async delegate
                {
                    await navigationService.NavigationModals.OpenModalAsync(pageCodename, model).ConfigureAwait(continueOnCapturedContext: false);
                });
            }
            else if (!isFilterOpened)
            {
                isFilterOpened = true;
                MainThread.BeginInvokeOnMainThread(async delegate
                {
                    await navigationService.NavigationPopups.OpenPopupAsync(pageCodename, model).ConfigureAwait(continueOnCapturedContext: false);
                });
            }
            // Declared before Subscribe so the completion callback can dispose the subscription it
            // belongs to.
            IDisposable subscription = null;
            subscription = model.WhenOptionSelected.Subscribe(async delegate(FilterOptionModel selectedFilter)
            {
                // Picking the option that is already selected does nothing and triggers no reload.
                if (model.SelectedIndex != selectedFilter.Index)
                {
                    model.SelectedIndex = selectedFilter.Index;
                    model.SelectedFilter = selectedFilter;
                    if (filterType == FilterType.Category)
                    {
                        string selectedCategoryCodename = selectedFilter.Codename;
                        // Index 0 is the "all" option, so subcategories are fetched without a
                        // parent category restriction.
                        if (model.SelectedIndex == 0)
                        {
                            selectedCategoryCodename = null;
                        }
                        // After the user picks a category, the page-parameter category is cleared
                        // so the next query no longer adds it.
                        await this.UpdateSubcategoriesAsync(selectedCategoryCodename).ConfigureAwait(continueOnCapturedContext: false);
                        ((VodsModel)base.Model).Parameters.CategoryCodename = null;
                    }
                    // The same gather-then-swap pattern as LoadDataAsync, so the bound collection
                    // is replaced in a single assignment.
                    tilesModelInitializer.Clear();
                    await this.IncrementalLoadTilesAsync(forceReload: true, tilesModelInitializer).ConfigureAwait(continueOnCapturedContext: false);
                    ((VodsModel)base.Model).Tiles = new ThreadSafeObservableCollection<IBaseTileModel>(tilesModelInitializer);
                    tilesModelInitializer.Clear();
                }
            }, () =>
            {
                // Runs when the selection stream completes. It releases the subscription and
                // allows another filter page to open.
                if (subscription != null)
                {
                    subscription.Dispose();
                    subscription = null;
                }
                isFilterOpened = false;
            });
            showFilterSemaphore.Release();
        }

        /// <summary>
        /// Hides the subcategory filter while fetching, so stale options are not offered in the
        /// meantime. It is then shown only if a real category is chosen or the category filter is
        /// hidden, and more than one option exists. Example: category at index 2 and options [all,
        /// Drama] gives visible; category at index 0 with the category filter visible gives hidden.
        /// </summary>
        private async Task UpdateSubcategoriesAsync(string selectedCategoryCodename)
        {
            ((VodsModel)base.Model).IsSubcategoryFilterVisible = false;
            string[] array = new string[1] { selectedCategoryCodename };
            if (string.IsNullOrEmpty(selectedCategoryCodename))
            {
                // A null parent list means the subcategory query is not limited to one category.
                array = null;
            }
            IList<TileCategory> categories = await tilesApiConnector.GetCategoriesAsync(new string[2] { "vod", "ser" }, orCollectionCodenames, new string[1] { CalleLinConstants.CategoriesCodenames.Subcategory[0] }, array, ((VodsModel)base.Model).Parameters.ProductCodename).ConfigureAwait(continueOnCapturedContext: false);
            ((VodsModel)base.Model).SubcategoryFilterModel = CreateFilterModel(CalleLinConstants.CategoriesCodenames.Subcategory[0], categories);
            ((VodsModel)base.Model).IsSubcategoryFilterVisible = ((((VodsModel)base.Model).CategoryFilterModel.SelectedIndex > 0 || !((VodsModel)base.Model).IsCategoryFilterVisible) && (((VodsModel)base.Model).SubcategoryFilterModel.OptionsList?.Count ?? 0) > 1);
        }

        /// <summary>
        /// Option lists always start with the type's "all" default at index 0. Categories of that
        /// type follow, sorted by name and numbered from 1. For example, categories B and A give
        /// [all(0), A(1), B(2)]. Exactly one option is marked selected.
        /// </summary>
        private FilterSelectModel CreateFilterModel(string typeCodename, IEnumerable<TileCategory> categories)
        {
            // A type with no default option gets an empty model with no options list.
            if (!defaultFilters.TryGetValue(typeCodename, out var value))
            {
                return new FilterSelectModel();
            }
            List<FilterOptionModel> list = new List<FilterOptionModel> { value };
            if (categories != null)
            {
                list.AddRange((from c in categories
                        where c.TypeCodename == typeCodename
                        orderby c.Name
                        select c).Select((TileCategory c, int i) => new FilterOptionModel
                        {
                            Index = (i + 1),
                            Name = c.Name,
                            Codename = c.Codename,
                            IsSelected = false
                        }));
            }
            FilterOptionModel filterOptionModel = value;
            // Preselection from Parameters.CategoryCodename applies only to genre types. If the
            // codename is not among the options, "all" stays selected.
            if (CalleLinConstants.CategoriesCodenames.Genre.Any((string x) => x == typeCodename) && !string.IsNullOrEmpty(((VodsModel)base.Model).Parameters.CategoryCodename))
            {
                FilterOptionModel filterOptionModel2 = list.Find((FilterOptionModel c) => c.Codename == ((VodsModel)base.Model).Parameters.CategoryCodename);
                if (filterOptionModel2 != null)
                {
                    filterOptionModel = filterOptionModel2;
                }
            }
            filterOptionModel.IsSelected = true;
            FilterSelectModel filterSelectModel = new FilterSelectModel();
            ((FilterSelectModel<FilterOptionModel>)filterSelectModel).SelectedIndex = filterOptionModel.Index;
            ((FilterSelectModel<FilterOptionModel>)filterSelectModel).SelectedFilter = filterOptionModel;
            ((FilterSelectModel<FilterOptionModel>)filterSelectModel).OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<FilterOptionModel>>((from c in list
                select new SelectOptionModel<FilterOptionModel>
                {
                    Index = c.Index,
                    Name = c.Name,
                    IsSelected = c.IsSelected,
                    Source = c
                }).ToList());
            return filterSelectModel;
        }

        /// <summary>
        /// No-op by default; subclasses may adjust the navigation parameters of newly loaded tiles.
        /// </summary>
        protected virtual void UpdateNavigationParameterForTVodsTiles(IEnumerable<IBaseTileModel> tiles)
        {
        }

        /// <summary>
        /// Repeated calls return at once. The flag is set before resources are released, so any
        /// load still running stops at its next disposed check.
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
                showFilterSemaphore.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
