/*
 * Base view model for a paged list of video and series tiles that the user can sort and narrow by
 * category and subcategory. SetParameter stores the page parameters and clears the live-data
 * record kept for them. InitSortModel has to run before the category downloads, because it sets
 * the collection filter they send. LoadDataAsync and RequestIncrementalLoading both go through
 * IncrementalLoadTilesAsync, which turns the current selections into sort and category arguments,
 * picks up pagination from live data and hands fetching and storing to subclasses. The filter
 * commands open a selection page, and each choice made there reloads the tiles from the first
 * page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Realms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
    /// <summary>
    /// TModel must be a VodsModel with a parameterless constructor. RequestIncrementalLoading is
    /// the member that serves as the pagination hook.
    /// </summary>
    public abstract class BaseVodsViewModel<TModel> : VellaTix.Sdk.XF.Controllers.BaseController<TModel>, VellaTix.Sdk.Abstractions.Infrastructure.IPaginationContent where TModel : VellaTix.Sdk.XF.Models.VodsModel, new()
    {
        protected readonly IAnalyticsService analyticsService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly INavigationService navigationService;
        protected readonly IStringsService stringsService;
        protected readonly IUserManager userManager;
        protected readonly ILiveDataRepository liveDataRepository;
        protected readonly IUserStateManager userStateManager;
        protected readonly ILiveDataDb liveDataDb;
        protected readonly ITokenManager tokenManager;
        protected readonly ITilesDtoRepository tilesDtoRepository;
        protected readonly IDevicePlatform devicePlatform;
        protected readonly IUnpublishedTilesManager unpublishedTilesManager;
        protected readonly IDayFormatService dayFormatService;
        /// <summary>
        /// Null when the page parameters name no collection; otherwise a one-item list holding that
        /// collection codename. It is passed to both category downloads.
        /// </summary>
        protected IList<string> orCollectionCodenames;
        /// <summary>
        /// Used when a reload is forced or when live data holds no pagination yet. It is always
        /// wrapped in a new PaginationModel before it is assigned.
        /// </summary>
        protected PaginationModel defaultPaginationModel = CalleLinConstants.Pagination.DefaultModel;
        
        /// <summary>
        /// Holds the "all" option for the first genre type and the first subcategory type.
        /// CreateFilterModel puts it at index 0 of each filter list and returns an empty model for
        /// any other type.
        /// </summary>
        private readonly IDictionary<string, FilterOptionModel> defaultFilters = new Dictionary<string, FilterOptionModel>();
        /// <summary>
        /// Set when a filter page is opened and cleared when its selection stream completes. The
        /// command can-execute checks read it so that a second page cannot be opened on top.
        /// </summary>
        private bool isFilterOpened;
        /// <summary>
        /// Once set, IncrementalLoadTilesAsync stops loading and Dispose stops calling the base
        /// again.
        /// </summary>
        private bool disposed;

        protected BaseVodsViewModel(IAnalyticsService analyticsService, INavigationService navigationService, IStringsService stringsService, IUserManager userManager, ILiveDataRepository liveDataRepository,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, IUserStateManager userStateManager, ILiveDataDb liveDataDb, ITokenManager tokenManager, ITilesDtoRepository tilesDtoRepository, IDevicePlatform devicePlatform, IUnpublishedTilesManager unpublishedTilesManager, IDayFormatService dayFormatService)
        {
            this.analyticsService = analyticsService;
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.stringsService = stringsService;
            this.unpublishedTilesManager = unpublishedTilesManager;
            this.userManager = userManager;
            this.liveDataRepository = liveDataRepository;
            this.userStateManager = userStateManager;
            this.liveDataDb = liveDataDb;
            this.tokenManager = tokenManager;
            this.tilesDtoRepository = tilesDtoRepository;
            this.devicePlatform = devicePlatform;
            this.dayFormatService = dayFormatService;

            // Runs after the field assignments because SetDefaultFilters reads stringsService for
            // the option names.
            SetDefaultFilters();
            SetCommands();
        }

        private PaginationModel paginationModel;

        public virtual PaginationModel PaginationModel
        {
            get => paginationModel;
            set
            {
                // Skips the property-changed notification when the new model equals the current
                // one.
                if (Equals(paginationModel, value))
                    return;

                paginationModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The production-year sort option is offered for every collection except "local-vods".
        /// </summary>
        protected virtual bool IsSortByProductionYearEnabled => Model.Parameters.CollectionCodename != "local-vods";

        protected override void SetCommands()
        {
            // Each command is disabled while its button is hidden or while any filter page is
            // already open.
            Model.ShowSortFilterCommand = new Command(async () =>
                await ShowFilterModalAsync(FilterSelectType.Sort).ConfigureAwait(false), () => Model.IsSortButtonVisible && !isFilterOpened);

            Model.ShowCategoryFilterCommand = new Command(async () =>
                await ShowFilterModalAsync(FilterSelectType.Category).ConfigureAwait(false), () => Model.IsCategoryFilterVisible && !isFilterOpened);

            Model.ShowSubcategoryFilterCommand = new Command(async () =>
                await ShowFilterModalAsync(FilterSelectType.Subcategory).ConfigureAwait(false), () => Model.IsSubcategoryFilterVisible && !isFilterOpened);
        }

        public virtual void SetParameter(VodsPageParameters parameters)
        {
            // Must be called on the main thread, since the live-data record is opened and written
            // here.
            ThreadUtil.AssertMainThread();
            Model.Parameters = parameters;

            // The record id comes from the parameters, so the same parameters reuse the same
            // record. Clearing tiles, items and pagination in one transaction makes the next load
            // start from page one.
            var (realm, liveData) = GetLiveData();
            using (var transaction = realm.BeginWrite())
            {
                liveData.Tiles.Clear();
                liveData.Items.Clear();
                liveData.Pagination = null;

                transaction.Commit();

                Model.LiveData = liveData;
            }
        }

        protected RealmItemPair<VodsPageLiveData> GetLiveData()
        {
            // GetOrCreate adds an empty record with this id if none exists. The pair it returns is
            // disposable, and IncrementalLoadTilesAsync disposes it after use.
            var id = VodsPageLiveData.GenerateId(Model.Parameters);
            return liveDataDb.GetOrCreate(id, () => new VodsPageLiveData {Id = id});
        }

        protected void InitSortModel()
        {
            // A blank or whitespace collection codename is treated as no collection filter.
            orCollectionCodenames = !string.IsNullOrWhiteSpace(Model.Parameters.CollectionCodename) ? new List<string>() {Model.Parameters.CollectionCodename} : null;

            // Index values 0 to 3 match each option's position in filterOptions, with production
            // year last. By default sorting is newest first.
            var byDate = new SortOptionModel
            {
                Index = 0,
                IsSelected = true,
                Codename = "PublishDate",
                Name = stringsService.Format("sdk.sortFromNewest"),
                Descending = true
            };
            var byAlphabet = new SortOptionModel
            {
                Index = 1,
                IsSelected = false,
                Codename = "Title",
                Name = stringsService.Format("sdk.sortAlphabetically"),
                Descending = false
            };
            var byViewsCount = new SortOptionModel
            {
                Index = 2,
                IsSelected = false,
                Codename = "PlayCounts",
                Name = stringsService.Format("sdk.sortMostPopular"),
                Descending = true
            };
            var byProductionYear = new SortOptionModel
            {
                Index = 3,
                IsSelected = false,
                Codename = "Year",
                Name = stringsService.Format("sdk.sortProductionYear"),
                Descending = true
            };

            var filterOptions = new List<SortOptionModel>
            {
                byDate,
                byAlphabet,
                byViewsCount
            };
            if (IsSortByProductionYearEnabled)
                filterOptions.Add(byProductionYear);

            // defaultFilter starts as byDate, which is already selected. Each case clears the
            // current selection before switching. For example, OrderType Views deselects byDate
            // and selects byViewsCount, which gives a SelectedIndex of 2.
            var defaultFilter = byDate;
            if (Model.Parameters.OrderType != null)
            {
                switch (Model.Parameters.OrderType.Value)
                {
                    case MoviesInCollectionOrderType.Alphabetical:
                        defaultFilter.IsSelected = false;
                        defaultFilter = byAlphabet;
                        break;
                    case MoviesInCollectionOrderType.Views:
                        defaultFilter.IsSelected = false;
                        defaultFilter = byViewsCount;
                        break;
                    case MoviesInCollectionOrderType.ProductionYear:
                        defaultFilter.IsSelected = false;
                        defaultFilter = byProductionYear;
                        break;
                    default:
                        defaultFilter.IsSelected = false;
                        defaultFilter = byDate;
                        break;
                }

                defaultFilter.IsSelected = true;
            }

            // SelectedIndex is copied from the option's Index, so it lines up with the OptionsList
            // entries built below.
            Model.SortModel = new SortSelectModel
            {
                SelectedIndex = defaultFilter.Index,
                SelectedFilter = defaultFilter,
                OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<SortOptionModel>>(filterOptions.Select(o => new SelectOptionModel<SortOptionModel>
                {
                    Index = o.Index,
                    Name = o.Name,
                    IsSelected = o.IsSelected,
                    Source = o
                }))
            };
        }

        public virtual async Task LoadDataAsync(bool forceReload = false)
        {
            // Loading is bracketed by the base class's StartDataLoad and FinishDataLoad. The
            // region update is requested only after the tiles are loaded, and only when geo
            // product restrictions are on.
            StartDataLoad(true);

            await IncrementalLoadTilesAsync(forceReload).ConfigureAwait(false);

            FinishDataLoad();

            if (configurationContainer.Configuration.IsGeoProductRestrictionsEnabled)
                userStateManager.UpdateInfoAboutDataRelatedWithRegion("Vods");
        }

        protected void SetDefaultFilters()
        {
            // Only the first codename of the genre and subcategory lists is used as a key, and
            // that same key is used everywhere else in this class.
            defaultFilters[CalleLinConstants.CategoriesCodenames.Genre[0]] = new FilterOptionModel
                {Index = 0, IsSelected = false, Codename = "all-categories", Name = stringsService.Format("sdk.allcategoriesVod")};
            defaultFilters[CalleLinConstants.CategoriesCodenames.Subcategory[0]] = new FilterOptionModel
                {Index = 0, IsSelected = false, Codename = "all-genres", Name = stringsService.Format("sdk.allGenresVod")};
        }

        protected virtual async Task InitFilterModelAsync()
        {
            var productCodename = Model.Parameters.ProductCodename;
            // Genres and subcategories for vod and ser tiles come back in one call. A missing
            // ShowPurchasedVods value is sent as false.
            var categories = await tilesDtoRepository.DownloadCategoriesAsync(new GetCategoriesArgs
            {
                TileTypes = new[] {"vod", "ser"},
                OrCollectionCodenames = orCollectionCodenames,
                CategoryTypes = new[]
                {
                    CalleLinConstants.CategoriesCodenames.Genre[0],
                    CalleLinConstants.CategoriesCodenames.Subcategory[0]
                },
                ProductCodename = productCodename,
                ProductType = Model.Parameters.ProductType,
                UserToken = tokenManager.Token,
                PlatformCodename = devicePlatform.PlatformCodename,
                IsPurchased = Model.Parameters.ShowPurchasedVods.GetValueOrDefault()
            });

            Model.CategoryFilterModel = CreateFilterModel(CalleLinConstants.CategoriesCodenames.Genre[0], categories);

            // The count includes the "all" entry. A count of 1 means no genres and 2 means a
            // single genre, so the category button stays hidden and the subcategory filter is
            // built from the same download. It is shown only if it has more than its "all" entry.
            var categoriesCount = Model.CategoryFilterModel?.OptionsList?.Count ?? 0;

            if (categoriesCount == 1 || categoriesCount == 2)
            {
                Model.SubcategoryFilterModel = CreateFilterModel(CalleLinConstants.CategoriesCodenames.Subcategory[0], categories);
                Model.IsSubcategoryFilterVisible = Model.SubcategoryFilterModel.OptionsList?.Count > 1;
            }
            else
                if (categoriesCount > 2)
                {
                    Model.IsCategoryFilterVisible = true;

                    if (Model.CategoryFilterModel.SelectedIndex > 0)
                        await UpdateSubcategoriesAsync(Model.CategoryFilterModel.SelectedFilter.Codename).ConfigureAwait(false);
                }
        }

        protected virtual async Task<bool> IncrementalLoadTilesAsync(bool forceReload = false)
        {
            // A disposed view model loads nothing and reports no further items.
            if (disposed)
            {
                IsLoadingIndicatorVisible = false;
                return false;
            }

            IsLoadingIndicatorVisible = true;

            bool hasMoreItems = false;

            var sortInfo = new List<SortInfo>();

            // A single sort entry is sent, and only when the selected sort option has a codename.
            var selectedSortFilter = Model.SortModel?.SelectedFilter;
            if (!string.IsNullOrEmpty(selectedSortFilter?.Codename))
            {
                sortInfo.Add(new SortInfo
                {
                    Direction = selectedSortFilter.Descending ? SortDirection.Descending : SortDirection.Ascending,
                    Field = selectedSortFilter.Codename
                });
            }

            var andCategoryCodenames = new List<string>();
            // A null filter model compares as not equal to 0 and then fails the null check, so
            // nothing is added. Index 0 is the "all" entry, which adds no restriction.
            if (Model.CategoryFilterModel?.SelectedIndex != 0)
            {
                if (Model.CategoryFilterModel?.SelectedFilter != null)
                    andCategoryCodenames.Add(Model.CategoryFilterModel.SelectedFilter.Codename);
            }

            if (Model.SubcategoryFilterModel?.SelectedIndex != 0)
            {
                if (Model.SubcategoryFilterModel?.SelectedFilter != null)
                    andCategoryCodenames.Add(Model.SubcategoryFilterModel.SelectedFilter.Codename);
            }

            // The category from the page parameters is added only while fewer than two filter
            // selections apply, and only if it appears among the category options. Choosing a
            // category or subcategory clears it, so it stops applying after the user's first
            // filter choice.
            if (!string.IsNullOrEmpty(Model.Parameters.CategoryCodename) && andCategoryCodenames.Count < 2 && Model.CategoryFilterModel.OptionsList.Any(optionList => optionList.Source.Codename == Model.Parameters.CategoryCodename))
            {
                andCategoryCodenames.Add(Model.Parameters.CategoryCodename);
            }

            // The live-data pair is opened only around synchronous work, so it is used and
            // disposed on the thread that opened it.
            using (var realmItemPair = GetLiveData())
            {
                // With no live-data record, the method returns false without fetching.
                var (_, liveData) = realmItemPair;
                if (liveData == null)
                {
                    return false;
                }

                // A forced reload starts from a copy of the default pagination. Otherwise loading
                // continues from the stored pagination, or from the default when none is stored.
                PaginationModel = forceReload ? new PaginationModel(defaultPaginationModel) : new PaginationModel(liveData.Pagination ?? defaultPaginationModel);
            }
                
            // The subclass fetch runs on the thread pool. Its result is passed to
            // UpdatePageLiveDate together with the reload flag, so the subclass can replace or
            // append tiles.
            IList<BaseTileArgs> tiles = await Task.Run(() => GetTilesAsync(andCategoryCodenames, sortInfo)).ConfigureAwait(false);

            UpdatePageLiveDate(tiles, forceReload);

            IsLoadingIndicatorVisible = false;

            return hasMoreItems;
        }

        /// <summary>
        /// Subclasses fetch one page of tiles using the category codenames, which all apply
        /// together, and the sort entries.
        /// </summary>
        protected abstract Task<IList<BaseTileArgs>> GetTilesAsync(List<string> andCategoryCodenames, List<SortInfo> sortInfo);
        /// <summary>
        /// Subclasses store fetched tiles into the page's live data. forceReload tells them the
        /// list was restarted from the first page.
        /// </summary>
        protected abstract void UpdatePageLiveDate(IList<BaseTileArgs> tilesIds, bool forceReload);

        private async Task ShowFilterModalAsync(FilterSelectType filterType)
        {
            var pageCodename = "FilterSelect";
            IFilterSelectModel model = null;

            // Category and subcategory choices open as modals, and sort opens as a popup.
            var isVisibilityPopup = filterType != FilterSelectType.Sort;

            if (filterType == FilterSelectType.Category && Model.CategoryFilterModel != null)
            {
                model = Model.CategoryFilterModel;
                model.Title = stringsService.Format("sdk.chooseCategory");
            }
            else
                if (filterType == FilterSelectType.Subcategory && Model.SubcategoryFilterModel != null)
                {
                    model = Model.SubcategoryFilterModel;
                    model.Title = stringsService.Format("sdk.chooseGenre");
                }
                else
                    if (filterType == FilterSelectType.Sort && Model.SortModel != null)
                    {
                        pageCodename = "SortSelect";
                        model = Model.SortModel;
                        model.Title = stringsService.Format("sdk.sort");
                    }


            // Reached when the requested filter's model has not been built yet, for example before
            // InitSortModel or InitFilterModelAsync.
            if (model == null)
            {
                Logger.Break("something went wrong");
                return;
            }

            // isFilterOpened is set before the navigation is awaited, so a second tap during
            // opening does nothing.
            if (isVisibilityPopup && !isFilterOpened)
            {
                isFilterOpened = true;
                await MainThread.InvokeOnMainThreadAsync(async () => await navigationService.NavigationModals.OpenModalAsync(pageCodename, model).ConfigureAwait(false));
            }
            else if (!isFilterOpened)
            {
                isFilterOpened = true;
                await MainThread.InvokeOnMainThreadAsync(async () => await navigationService.NavigationPopups.OpenPopupAsync(pageCodename, model).ConfigureAwait(false));
            }

            // Declared before assignment so the completion callback can dispose the subscription
            // it belongs to.
            IDisposable subscription = null;

            subscription = model.WhenOptionSelected.Subscribe(async selectedFilter =>
            {
                // Picking the option that is already selected does nothing, so it causes no
                // reload.
                if (model.SelectedIndex == selectedFilter.Index)
                    return;

                model.SelectedIndex = selectedFilter.Index;
                model.SelectedFilter = selectedFilter;

                if (filterType == FilterSelectType.Category)
                {
                    string selectedCategoryCodename = selectedFilter.Codename;

                    // Index 0 is "all", which becomes null and makes UpdateSubcategoriesAsync load
                    // subcategories across all genres.
                    if (model.SelectedIndex == 0)
                        selectedCategoryCodename = null;

                    // Clears the category from the page parameters so it is no longer combined
                    // with the user's own choice.
                    Model.Parameters.CategoryCodename = null;
                    await UpdateSubcategoriesAsync(selectedCategoryCodename).ConfigureAwait(false);
                }
                else
                    if (filterType == FilterSelectType.Subcategory)
                        Model.Parameters.CategoryCodename = null;

                // Every change of sort or filter reloads from the first page, then scrolls the
                // current page to the top if it supports that.
                await IncrementalLoadTilesAsync(forceReload: true).ConfigureAwait(false);

                if (navigationService.CurrentPage is IScrollContentToTop scroll)
                    scroll.ScrollContentToTop();
            }, () =>
            {
                // On completion the subscription is released and isFilterOpened is reset, which
                // lets the filter commands open a page again.
                if (subscription != null)
                {
                    subscription.Dispose();
                    subscription = null;
                }

                isFilterOpened = false;
            });
        }

        private async Task UpdateSubcategoriesAsync(string selectedCategoryCodename)
        {
            // The subcategory button is hidden while its options are downloaded again.
            Model.IsSubcategoryFilterVisible = false;

            var andCategoryCodenames = new[] {selectedCategoryCodename};

            // Null sends no genre restriction, so subcategories of every genre come back.
            if (string.IsNullOrEmpty(selectedCategoryCodename))
                andCategoryCodenames = null;

            var categories = await tilesDtoRepository.DownloadCategoriesAsync(new GetCategoriesArgs
            {
                TileTypes = new[] {"vod", "ser"},
                OrCollectionCodenames = orCollectionCodenames,
                AndCategoryCodenames = andCategoryCodenames,
                CategoryTypes = new[]
                {
                    CalleLinConstants.CategoriesCodenames.Subcategory[0]
                },
                ProductCodename = Model.Parameters.ProductCodename,
                ProductType = Model.Parameters.ProductType,
                UserToken = tokenManager.Token,
                PlatformCodename = devicePlatform.PlatformCodename,
                IsPurchased = Model.Parameters.ShowPurchasedVods.GetValueOrDefault()
            });

            Model.SubcategoryFilterModel = CreateFilterModel(CalleLinConstants.CategoriesCodenames.Subcategory[0], categories);

            // The subcategory filter shows only when a genre is chosen or the genre button is
            // hidden, and only if it has more than its "all" entry.
            Model.IsSubcategoryFilterVisible = (Model.CategoryFilterModel?.SelectedIndex > 0 || !Model.IsCategoryFilterVisible) && Model.SubcategoryFilterModel.OptionsList?.Count > 1;
        }

        private FilterSelectModel CreateFilterModel(string typeCodename, IList<TileCategory> categories)
        {
            // A type without a default "all" option produces an empty filter model.
            if (!defaultFilters.TryGetValue(typeCodename, out var firstItemFilter))
                return new FilterSelectModel();

            // The "all" option stays at index 0, and matching categories follow sorted by name.
            // For example, categories B and A give A index 1 and B index 2.
            var options = new List<FilterOptionModel> {firstItemFilter};
            options.AddRange(categories
                .Where(c => c.TypeCodename == typeCodename)
                .OrderBy(c => c.Name)
                .Select((c, i) => new FilterOptionModel {Index = i + 1, Name = c.Name, Codename = c.Codename, IsSelected = false}));

            var defaultTypeFilter = firstItemFilter;

            // For a genre list, the option matching the page's category is preselected. If that
            // codename names a subcategory instead, its parent genre is preselected.
            if (CalleLinConstants.CategoriesCodenames.Genre.Any(x => x == typeCodename) && !string.IsNullOrEmpty(Model.Parameters.CategoryCodename))
            {
                var sameCategory = options.Find(c => c.Codename == Model.Parameters.CategoryCodename);
                if (sameCategory != null)
                    defaultTypeFilter = sameCategory;
                else
                    if (typeCodename == CalleLinConstants.CategoriesCodenames.Genre[0])
                    {
                        var subCategory = categories.FirstOrDefault(x => x.Codename == Model.Parameters.CategoryCodename && x.TypeCodename == CalleLinConstants.CategoriesCodenames.Subcategory[0]);
                        if (subCategory != null)
                        {
                            var parentCategory = options.Find(c => c.Codename == subCategory.ParentCategoryCodename);
                            if (parentCategory != null)
                                defaultTypeFilter = parentCategory;
                        }
                    }
            }

            // For a subcategory list, the subcategory named in the page parameters is preselected
            // if it is present.
            if (CalleLinConstants.CategoriesCodenames.Subcategory.Any(x => x == typeCodename) && !string.IsNullOrEmpty(Model.Parameters.CategoryCodename))
            {
                var subCategory = options.Find(c => c.Codename == Model.Parameters.CategoryCodename);
                if (subCategory != null)
                    defaultTypeFilter = subCategory;
            }

            // If no match was found, the "all" option is the one marked selected.
            defaultTypeFilter.IsSelected = true;

            return new FilterSelectModel
            {
                SelectedIndex = defaultTypeFilter.Index,
                SelectedFilter = defaultTypeFilter,
                OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<FilterOptionModel>>(
                    options.Select(c => new SelectOptionModel<FilterOptionModel>
                    {
                        Index = c.Index,
                        Name = c.Name,
                        IsSelected = c.IsSelected,
                        Source = c
                    }))
            };
        }

        /// <summary>
        /// Hook for subclasses to adjust navigation parameters of tiles. The base class leaves them
        /// as they are.
        /// </summary>
        protected virtual void UpdateNavigationParameterForTVodsTiles(IEnumerable<AssetLiveData> tiles)
        {
            //do nothing by default
        }
        
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return early, so the base is disposed only once.
            if (disposed)
                return;

            disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Guards against overlapping incremental loads started from RequestIncrementalLoading.
        /// </summary>
        private bool isIncrementalLoading;

        public void RequestIncrementalLoading()
        {
            // Ignored while a load is running, before any pagination exists, or on the last page.
            // For example, with CurrentPage 3 and TotalPages 3, nothing more is requested.
            if (isIncrementalLoading || IsDataLoadingActive || PaginationModel == null || PaginationModel.CurrentPage == PaginationModel.TotalPages)
                return;

            isIncrementalLoading = true;

            // Runs in the background without being awaited. The finally block clears the guard
            // even when loading throws, so later requests are not blocked.
            Task.Run(async () =>
            {
                Logger.Start(out var trackingId);

                try
                {
                    await IncrementalLoadTilesAsync();
                }
                finally
                {
                    isIncrementalLoading = false;
                }

                Logger.Stop(trackingId);
            }).ExecuteTask();
        }
    }
}
