/*
 * Builds a content page, either the main page or a category page, out of sections fetched from the
 * server. It fetches page content for a codename and turns each section into a carousel container
 * according to its section type. Those containers are kept in Model.Items. A full load runs on
 * first appearance, or when adult-content state or region data is outdated; otherwise a refresh
 * re-fetches, syncs tiles into the existing containers and reorders them on the main thread, with
 * refreshes serialized by a semaphore. After loads and refreshes, tile statuses are updated:
 * permissions, progress, date texts, banners, now-on-TV progress, continue-watching progress and
 * the watched marker. The constructor subscribes to player, favorite, recording and agreement
 * notifications that edit the sections in place, and Dispose removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Contracts.Messages;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.User.Messages;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Video.Epg2.Messages;
using Dordenor.Video.Pvr.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Models.Navigation;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Page content lives in Model.Items, a collection of section containers that LoadDataAsync
    /// appends to or replaces and UpdateSectionsOnUi reorders in place.
    /// </summary>
    public class MainPageController : BaseController<MainPageModel>, IAppearingAsync, IDisappearing, IPaginationContent
    {
        /// <summary>
        /// Binary semaphore (initial and maximum count 1), so that only one UpdateDataAsync applies
        /// section changes at a time. It is disposed in Dispose.
        /// </summary>
        private readonly SemaphoreSlim updateSectionsSemaphore = new SemaphoreSlim(1, 1);

        private readonly TalladexSdkConfiguration configuration;
        private readonly IContinueContentsManager continueContentsManager;
        private readonly IPermissionService permissionService;
        private readonly IMainPageService mainPageService;
        private readonly INavigationService navigationService;
        private readonly INowOnTvTilesService nowOnTvTilesService;
        private readonly IPlayerManagerService playerManagerService;
        private readonly IStringsService stringsService;
        private readonly ITabbedPageManager tabbedPageManager;
        private readonly IUserManager userManager;
        private readonly IUserStateManager userStateManager;
        private readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;
        private readonly IRegionManager regionManager;
        private readonly IDeviceConfig deviceConfig;
        private readonly IUserAgreementService userAgreementService;
        private readonly IDayFormatService dayFormatService;
        private readonly IBannersService bannersService;

        /// <summary>
        /// Created in the constructor and disposed in Dispose. It keeps playingAssetCodename
        /// current and refreshes the watched markers when the player changes asset.
        /// </summary>
        private readonly IDisposable playerAssetUpdateSubscription;

        /// <summary>
        /// Replaced on each appearing when geo product restrictions are enabled, and disposed on
        /// disappearing, so region changes trigger refreshes only between those two events.
        /// </summary>
        private IDisposable regionUpdateSubscription;

        /// <summary>
        /// Codename of the page whose content is fetched. It starts as the main page and is
        /// replaced through SetParameter before loading.
        /// </summary>
        private string mainPageCodename = "mainpage";
        /// <summary>
        /// Codename of the asset the player is showing. UpdateIconsVisibility flags the tile whose
        /// codename, or whose first asset's codename for now-on-TV tiles, equals it.
        /// </summary>
        private string playingAssetCodename;
        /// <summary>
        /// Last continue-watching container and section model passed through
        /// ValidateCatchupSectionAgainstAgreementsAsync. The catch-up agreement message handler
        /// refilters these two without fetching the page again.
        /// </summary>
        private CarouselContainerTileModel continueWatchingContainer;
        private SectionModel continueWatchingSectionModel;
        /// <summary>
        /// Set once in Dispose. UpdateDataAsync and UpdateTilesStatusesAsync check it on entry and
        /// return early once it is set.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Set on first or forced loads. UpdateDataAsync multiplies its CurrentPage and Limit to
        /// size a refresh that covers every page already loaded.
        /// </summary>
        private PaginationModel paginationModel;
        private ICommand goToSvodsCommand;
        private ICommand goToDetailsCommand;
        private ICommand goToNowOnTvCommand;
        private ICommand goToContinueWatchingCommand;
        private ICommand goToNetworkRecordingsCommand;
        private ICommand goToLocalRecordingsCommand;
        private ICommand goToFavoritesSectionCommand;
        private ICommand goToCollectionCommand;

        public MainPageController(
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContinueContentsManager continueContentsManager,
            IPermissionService permissionService,
            IMainPageService mainPageService,
            INavigationService navigationService,
            INowOnTvTilesService nowOnTvTilesService,
            IPlayerManagerService playerManagerService,
            IStringsService stringsService,
            ITabbedPageManager tabbedPageManager,
            IUserManager userManager,
            IDayFormatService dayFormatService,
            IUserStateManager userStateManager,
            INetworkPvrRecordingsManager networkPvrRecordingsManager,
            IRegionManager regionManager,
            IDeviceConfig deviceConfig,
            IUserAgreementService userAgreementService,
            IBannersService bannersService)
        {
            configuration = configurationContainer.Configuration;
            this.continueContentsManager = continueContentsManager;
            this.permissionService = permissionService;
            this.mainPageService = mainPageService;
            this.navigationService = navigationService;
            this.nowOnTvTilesService = nowOnTvTilesService;
            this.playerManagerService = playerManagerService;
            this.stringsService = stringsService;
            this.tabbedPageManager = tabbedPageManager;
            this.userManager = userManager;
            this.userStateManager = userStateManager;
            this.networkPvrRecordingsManager = networkPvrRecordingsManager;
            this.regionManager = regionManager;
            this.deviceConfig = deviceConfig;
            this.userAgreementService = userAgreementService;
            this.dayFormatService = dayFormatService;
            this.bannersService = bannersService;
            // The subscription is held so Dispose can end it. From here on, each asset change
            // recomputes the watched flags over all shown tiles.
            playerAssetUpdateSubscription = this.playerManagerService.PlayerAssetUpdated.Subscribe(this.OnPlayerAssetUpdated);

            // When a player scope is live, reads the current asset's codename up front, so watched
            // markers are right on the first load before any player update arrives.
            if (this.playerManagerService.PlayerScopeIsLife)
            {
                var playerModelUpdater = this.playerManagerService.Resolve<IPlayerModelUpdater>();
                playingAssetCodename = playerModelUpdater.Model.AssetDetails?.Codename;
            }

            // Unfavoriting a VOD removes its tile from the favorites section. A favorite being
            // added, or a null argument, leaves the page unchanged.
            MessagingCenter.Subscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(this, "ToggleFavoriteVod", async (_, arg) =>
            {
                if (arg?.IsFavorite == false)
                {
                    await RemoveTileFromSectionAsync(SectionType.FavoriteVOD, arg.Codename);
                }
            });

            // A deleted local recording is removed from whichever of the three recording sections
            // holds it. Each call returns without change when that section type is not on the
            // page.
            MessagingCenter.Subscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteLocalRecording", async (_, arg) =>
            {
                await RemoveTileFromSectionAsync(SectionType.NetworkPVRLocal, arg.Codename);
                await RemoveTileFromSectionAsync(SectionType.NetworkPVRScheduled, arg.Codename);
                await RemoveTileFromSectionAsync(SectionType.NetworkPVRRecorded, arg.Codename);
            });

            // Network recording deletions are handled exactly like local ones, against the same
            // three section types.
            MessagingCenter.Subscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteNetworkRecording", async (_, arg) =>
            {
                await RemoveTileFromSectionAsync(SectionType.NetworkPVRLocal, arg.Codename);
                await RemoveTileFromSectionAsync(SectionType.NetworkPVRScheduled, arg.Codename);
                await RemoveTileFromSectionAsync(SectionType.NetworkPVRRecorded, arg.Codename);
            });

            // Turning the catch-up agreement off refilters the remembered continue-watching
            // container without catch-up programmes, and removes the section when no tile is left.
            // Turning it on does nothing here. It also does nothing when no such section is shown.
            MessagingCenter.Subscribe<AgreementsController, bool>(this, "UpdateCatchups", (_, isCatchupAgreementOn) =>
            {
                CarouselContainerTileModel section =
                    Model.Items
                        .OfType<CarouselContainerTileModel>()
                        .FirstOrDefault(c => c.SectionType == SectionType.ContentAccessContinueWatching);

                if (!isCatchupAgreementOn && section != null)
                {
                    // The refilter replaces the container's item collection and the removal edits
                    // Model.Items. Both are bound to the view, so they run on the main thread.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await ValidateCatchupSectionAgainstAgreementsAsync(continueWatchingSectionModel, continueWatchingContainer, false);

                        if (!continueWatchingContainer.Items.Any())
                        {
                            Model.Items.Remove(section);
                        }
                    });
                }
            });

            // Commands are created once here. The container builders below hand these same
            // instances to the carousels as their navigation commands.
            SetCommands();
        }
        /// <summary>
        /// The setter skips ordinal-equal values. IsMainPage and IsCategoryPage are derived from
        /// the codename, so it raises change notifications for them as well.
        /// </summary>
        public string MainPageCodename
        {
            get => mainPageCodename;
            private set
            {
                if (string.Equals(mainPageCodename, value, StringComparison.Ordinal))
                    return;
                mainPageCodename = value;
                OnPropertyChanged(nameof(IsMainPage));
                OnPropertyChanged(nameof(IsCategoryPage));
                OnPropertyChanged(nameof(MainPageCodename));
            }
        }
        /// <summary>
        /// Both checks ignore case, so "MainPage" makes IsMainPage true. A codename that matches
        /// neither makes both false.
        /// </summary>
        public bool IsMainPage => MainPageCodename.Equals("mainpage", StringComparison.InvariantCultureIgnoreCase);
        public bool IsCategoryPage => MainPageCodename.Equals("categories", StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Changing the instance notifies the view. Equality is tested with Equals, so an equal
        /// model is not re-raised.
        /// </summary>
        public PaginationModel PaginationModel
        {
            get => paginationModel;
            set
            {
                if (Equals(paginationModel, value))
                    return;
                paginationModel = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToDetailsCommand
        {
            get => goToDetailsCommand;
            private set
            {
                if (Equals(goToDetailsCommand, value))
                    return;
                goToDetailsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToNowOnTvCommand
        {
            get => goToNowOnTvCommand;
            private set
            {
                if (Equals(goToNowOnTvCommand, value))
                    return;
                goToNowOnTvCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToContinueWatchingCommand
        {
            get => goToContinueWatchingCommand;
            private set
            {
                if (Equals(goToContinueWatchingCommand, value))
                    return;
                goToContinueWatchingCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToNetworkRecordingsCommand
        {
            get => goToNetworkRecordingsCommand;
            private set
            {
                if (Equals(goToNetworkRecordingsCommand, value))
                    return;
                goToNetworkRecordingsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToLocalRecordingsCommand
        {
            get => goToLocalRecordingsCommand;
            private set
            {
                if (Equals(goToLocalRecordingsCommand, value))
                    return;
                goToLocalRecordingsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToFavoritesSectionCommand
        {
            get => goToFavoritesSectionCommand;
            private set
            {
                if (Equals(goToFavoritesSectionCommand, value))
                    return;
                goToFavoritesSectionCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToSvodsCommand
        {
            get => goToSvodsCommand;
            private set
            {
                if (Equals(goToSvodsCommand, value))
                    return;
                goToSvodsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoToCollectionCommand
        {
            get => goToCollectionCommand;
            protected set
            {
                if (Equals(goToCollectionCommand, value))
                    return;
                goToCollectionCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lazy query over every carousel's tiles; items that are not carousel containers are
        /// skipped. It re-enumerates Model.Items each time, so callers copy it with ToList, and
        /// UpdateTilesStatusesAsync catches the InvalidOperationException that a concurrent change
        /// can raise.
        /// </summary>
        public IEnumerable<IBaseTileModel> AllTilesQuery => Model.Items.OfType<CarouselContainerTileModel>().SelectMany(c => c.Items);

        /// <summary>
        /// Only stores the codename. The page is not reloaded here; the next load or refresh
        /// fetches content for the new codename.
        /// </summary>
        public void SetParameter(string mainPageCodename)
        {
            MainPageCodename = mainPageCodename;
        }

        /// <summary>
        /// Each command navigates to a page key or switches tab. GoToDetailsCommand and
        /// GoToFavoritesSectionCommand use HasMore on their parameter as can-execute, so a
        /// carousel's subheader arrow acts only when there is more to show.
        /// </summary>
        protected override void SetCommands()
        {
            // Refreshes statuses of every tile currently shown, taken through AllTilesQuery,
            // without fetching page content.
            UpdaterCommand = new Command(async () =>
            {
                await UpdateTilesStatusesAsync().ConfigureAwait(false);
            });

            GoToDetailsCommand = new Command<ToplistNavigationModel>(async navigationModel =>
            {
                await navigationService.NavigationPages.NavigateToAsync("Recommended", navigationModel).ConfigureAwait(false);
            },
            navigationModel => navigationModel.HasMore);

            // If Now on TV is hosted as a tab, the command switches to that tab instead of pushing
            // a new page.
            GoToNowOnTvCommand = new Command(async () =>
            {
                if (tabbedPageManager.ContainsControllerInTab(typeof(NowOnTvController)))
                {
                    tabbedPageManager.GoToTab(typeof(NowOnTvController));
                }
                else
                {
                    await navigationService.NavigationPages.NavigateToAsync("NowOnTv").ConfigureAwait(false);
                }
            });

            // The parameter is the container's arrow flag, set by GetContinueWatchingContainer. It
            // is used only as the can-execute value; the action ignores it.
            GoToContinueWatchingCommand = new Command<bool>(async _ =>
            {
                await navigationService.NavigationPages.NavigateToAsync("ContinueWatching").ConfigureAwait(false);
            },
            isEnabled => isEnabled);

            GoToNetworkRecordingsCommand = new Command<RecordingStatus>(async recordingStatus =>
            {
                await navigationService.NavigationPages.NavigateToAsync("NetworkRecordings", recordingStatus).ConfigureAwait(false);
            });

            GoToLocalRecordingsCommand = new Command(async () =>
            {
                await navigationService.NavigationPages.NavigateToAsync("LocalRecordings").ConfigureAwait(false);
            });

            GoToFavoritesSectionCommand = new Command<ToplistNavigationModel>(async navigationModel =>
            {
                await navigationService.NavigationPages.NavigateToAsync("FavoritesSection", navigationModel).ConfigureAwait(false);
            },
            navigationModel => navigationModel.HasMore);

            // The parameter is the (header text, show-all flag) tuple built in GetSvodsContainer.
            // A false flag turns the action into a no-op.
            GoToSvodsCommand = new Command<(string, bool)>(async (param) =>
            {
                if (!param.Item2) return;

                await navigationService.NavigationPages.NavigateToAsync("Svods", new VodsPageParameters("Svods") { Title = param.Item1 }).ConfigureAwait(false);
            });

            // Receives the VodsPageParameters that GetCarouselContainer builds from the section's
            // algorithm parameters.
            GoToCollectionCommand = new Command<VodsPageParameters>(async vodsPageParameters =>
            {
                await navigationService.NavigationPages.NavigateToAsync("Collection", vodsPageParameters).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// A full load runs when the page is not yet loaded, when adult-content user state changed,
        /// or when region data is outdated with geo restrictions on. Network recordings are fetched
        /// in parallel only when the configuration and the user profile both enable network PVR.
        /// Otherwise an incremental UpdateDataAsync runs.
        /// </summary>
        public virtual async Task OnAppearingAsync()
        {
            // The 150 ms pause applies only when returning to an already loaded page; a first
            // appearance loads at once.
            await Task.Delay(IsLoaded ? 150 : 0).ConfigureAwait(false);

            var hasViewShouldBeUpdated = userStateManager.HasUserStateChanged("adult-content-main-page");
            bool shouldUpdateAfterRegionChanged = configuration.IsGeoProductRestrictionsEnabled
                                                 && userStateManager.HasOutdatedDataRelatedWithRegion("Main");

            if (!IsLoaded || hasViewShouldBeUpdated || shouldUpdateAfterRegionChanged)
            {
                // Capacity 2 covers the page load plus the optional recordings fetch. Both run
                // concurrently, and appearing waits for both to finish.
                var tasks = new List<Task>(2) { LoadDataAsync() };
                if (configuration.IsNetworkPvrEnabled && userManager.UserProfile.NpvrEnabled)
                {
                    tasks.Add(networkPvrRecordingsManager.GetRecordingsDataAsync());
                }
                await Task.WhenAll(tasks).ConfigureAwait(false);
            }
            else
            {
                await UpdateDataAsync().ConfigureAwait(false);
            }

            // A new region subscription is taken on every appearing. OnDisappearing disposes it,
            // so subscriptions do not accumulate across visits.
            if (configuration.IsGeoProductRestrictionsEnabled)
            {
                regionUpdateSubscription = regionManager.WhenRegionChanged.Subscribe(OnRegionUpdated);
            }
        }

        public void OnDisappearing()
        {
            if (configuration.IsGeoProductRestrictionsEnabled)
            {
                regionUpdateSubscription?.Dispose();
            }
        }

        /// <summary>
        /// A first run, meaning Model.Items is empty, or a forced reload resets pagination. With
        /// paging enabled the limit is 5 with 4 initially visible items; otherwise pagination is
        /// disabled. The page is then fetched and containers are built in server order. A first run
        /// replaces Model.Items and records user and region state; later runs append the sections,
        /// for example those of the next page.
        /// </summary>
        public virtual async Task LoadDataAsync(bool forceReload = false)
        {
            // Captured before loading starts. Because a load that added nothing leaves the list
            // empty, the next load counts as a first run again.
            var isFirstRun = Model.Items.Count == 0;
            StartDataLoad(true);

            if (isFirstRun || forceReload)
            {
                PaginationModel = deviceConfig.IsPagingEnabled
                    ? new PaginationModel(limit: 5, visibleInitialItemCount: 4)
                    : new PaginationModel(CalleLinConstants.Pagination.DisablePagination);
            }

            var pageModel = await mainPageService.GetPageContentAsync(MainPageCodename, PaginationModel).ConfigureAwait(false);
            // A missing page or section order ends the load with no sections added.
            if (pageModel?.SectionsIdsOrdered == null)
            {
                FinishDataLoad();
                return;
            }

            var newItems = new List<IBaseTileModel>();
            foreach (var sectionId in pageModel.SectionsIdsOrdered)
            {
                // Unknown or null section ids are skipped. CreateSectionContainer returns null for
                // sections with no tiles, so empty sections are not shown.
                if (pageModel.Sections.TryGetValue(sectionId, out var section) && section != null)
                {
                    var container = CreateSectionContainer(section);
                    if (container != null)
                    {
                        // Only a continue-watching section can be rejected here: when the catch-up
                        // agreement is off and no non-programme tile remains.
                        var shouldAdd = await ValidateCatchupSectionAgainstAgreementsAsync(section, container);
                        if (shouldAdd)
                        {
                            newItems.Add(container);
                        }
                    }
                }
            }

            if (isFirstRun)
            {
                // Recording the adult-content and region state here lets the next OnAppearingAsync
                // choose the incremental refresh over another full load.
                Model.Items = new ThreadSafeObservableCollection<IBaseTileModel>(newItems);
                userStateManager.UpdateUserState("adult-content-main-page");

                if (configuration.IsGeoProductRestrictionsEnabled)
                {
                    userStateManager.UpdateInfoAboutDataRelatedWithRegion("Main");
                }
            }
            else
            {
                Model.Items.AddRange(newItems);
            }

            // The status update gets the tiles inside each new carousel plus the containers
            // themselves. Existing sections are not included, so an appended page does not
            // re-check tiles already shown.
            var allTiles = newItems.OfType<CarouselContainerTileModel>().SelectMany(x => x.Items).ToList();
            allTiles.AddRange(newItems);

            // Started through ExecuteTask without being awaited, so FinishDataLoad runs before the
            // permission, EPG and watching-progress requests complete.
            VellaTix.Sdk.Portable.Extensions.TaskExtensions.ExecuteTask(UpdateTilesStatusesAsync(allTiles, shoudDownloadContinueContents: true));

            FinishDataLoad();
        }

        /// <summary>
        /// Returns at once after Dispose. The page is fetched before the semaphore is taken, so
        /// overlapping refreshes may fetch in parallel but apply their results one at a time in the
        /// order they acquire it.
        /// </summary>
        private async Task UpdateDataAsync()
        {
            if (disposed)
            {
                return;
            }

            // Sized as CurrentPage × Limit, so page 3 with limit 5 gives 15, and one request
            // covers every section already paged in.
            var paginationModel = new PaginationModel(PaginationModel.CurrentPage * PaginationModel.Limit);
            var pageModel = await mainPageService.GetPageContentAsync(MainPageCodename, paginationModel).ConfigureAwait(false);

            // Only one refresh may rebuild sections at a time. The release is in a finally block,
            // so an exception between the wait and the release leaves no later refresh waiting.
            await updateSectionsSemaphore.WaitAsync().ConfigureAwait(false);

            try
            {
                // Snapshot of the current carousels, taken before the main-thread hop.
                // UpdateSectionsOnUi iterates this copy while it rewrites Model.Items.
                var carouselItems = Model.Items.OfType<CarouselContainerTileModel>().ToList();

                // The sync edits collections bound to the view, so it is marshalled to the main
                // thread, and the semaphore stays held until it finishes.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await UpdateSectionsOnUi(carouselItems, pageModel);
                })
                .ConfigureAwait(false);

                // Kept inside the semaphore, so statuses, including continue-watching progress,
                // are refreshed for the sections just rebuilt before another refresh can change
                // them.
                await UpdateTilesStatusesAsync(shoudDownloadContinueContents: true).ConfigureAwait(false);
            }
            finally
            {
                updateSectionsSemaphore.Release();
            }
        }

        /// <summary>
        /// Determines if arrows navigating to the next page should appear.
        /// </summary>
        /// <param name="sectionType">Section type.</param>
        /// <param name="defaultValue">Indicates if arrows should not be hard-coded for specified section types.</param>
        private bool GetIsSubheaderArrowVisible(SectionType sectionType, bool defaultValue = false)
        {
            // Now-on-TV and the three recording section types show the arrow regardless of the
            // argument; banner and SVOD product sections hide it. Other types take the caller's
            // value, such as whether more tiles exist than are shown.
            switch (sectionType)
            {
                case SectionType.NowOnTV:
                case SectionType.NetworkPVRLocal:
                case SectionType.NetworkPVRScheduled:
                case SectionType.NetworkPVRRecorded:
                    return true;
                case SectionType.Banner:
                case SectionType.SvodProducts:
                    return false;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// Works in two passes. First, each shown carousel is synced in place with the section of
        /// the same id in the new page. Second, Model.Items is rewritten into the server's section
        /// order, reusing shown containers and creating containers for new ids. Callers run this on
        /// the main thread.
        /// </summary>
        private async Task UpdateSectionsOnUi(IEnumerable<CarouselContainerTileModel> carouselItems, PageContentModel pageModel)
        {
            Logger.Start(out var logId);

            foreach (var container in carouselItems)
            {
                if (pageModel.Sections.TryGetValue(container.CarouselId, out var newSection))
                {
                    // Filtering a continue-watching section replaces both container.Items and
                    // newSection.Tiles with the filtered list, so the sync below runs against that
                    // filtered list.
                    if (newSection.SectionType == SectionType.ContentAccessContinueWatching)
                    {
                        await ValidateCatchupSectionAgainstAgreementsAsync(newSection, container);
                    }

                    Func<IBaseTileModel, string> idSelector = null;
                    // If the section type is unchanged, tiles are matched by id, with now-on-TV
                    // tiles keyed by their first asset's id. If the type changed, tiles are keyed
                    // by hash code instead of id.
                    if (container.SectionType == newSection.SectionType)
                    {
                        idSelector = t => t is NowOnTvTileModel nowOnTvTile ? nowOnTvTile.FirstAsset.Id : t.Id;
                    }
                    else
                    {
                        idSelector = t => t.GetHashCode().ToString();
                    }

                    // Copies updated banner texts onto the shown banner tiles with matching ids
                    // before the tile sync runs.
                    UpdateSvodProductText(container, newSection);
                    container.Items.SyncChanges(newSection.Tiles.ToList(), idSelector);

                    // For limited containers, the arrow is recomputed from the count against the
                    // limit and written into the navigation parameter in the form its command
                    // reads, and the list is then trimmed. For example, 14 tiles with a limit of
                    // 12 shows the arrow and removes the tiles at index 12 and 13.
                    if (container.ItemsLimit.HasValue)
                    {
                        container.IsSubheaderArrowVisible = GetIsSubheaderArrowVisible(container.SectionType, container.Items.Count > container.ItemsLimit.Value);
                        if (container.NavigationParameter is bool)
                        {
                            container.NavigationParameter = container.IsSubheaderArrowVisible;
                        }
                        else if (container.NavigationParameter is ToplistNavigationModel toplistNavigationModel)
                        {
                            toplistNavigationModel.HasMore = container.IsSubheaderArrowVisible;
                        }

                        container.Items.RemoveAll(t => container.Items.IndexOf(t) >= container.ItemsLimit.Value);
                    }
                }
            }

            // Keyed by carousel id. Distinct keeps one container per id, so ToDictionary does not
            // throw when ids repeat.
            var uiSectionsDictionary = carouselItems.Distinct(c => c.CarouselId).ToDictionary(c => c.CarouselId);

            var orderedSectionListIds = pageModel.SectionsIdsOrdered.ToList();
            // Reorders the page to follow the server order. Each section shown overwrites the next
            // position or is appended, and sections that are new on the server are created here.
            var position = 0;
            for (int i = 0; i < orderedSectionListIds.Count; i++)
            {
                string sectionId = orderedSectionListIds[i];

                // A shown container is reused when its id is known. An unknown id that has a
                // section gets a new container. Ids that yield no container are skipped, and
                // position does not advance for them.
                if (!uiSectionsDictionary.TryGetValue(sectionId, out var controllerSection)
                    && pageModel.Sections.TryGetValue(sectionId, out var sectionModel))
                {
                    controllerSection = CreateSectionContainer(sectionModel);
                }

                if (controllerSection != null)
                {
                    if (Model.Items.Count <= position)
                    {
                        Model.Items.Add(controllerSection);
                    }
                    else
                    {
                        Model.Items[position] = controllerSection;
                    }

                    position++;
                }
            }

            // Trims what is left past the sections written: carousels the server dropped and the
            // old places of the ones it moved.
            for (int i = Model.Items.Count - 1; i >= position; i--)
            {
                Model.Items.RemoveAt(i);
            }

            Logger.Stop(logId);
        }
        /// <summary>
        /// For each banner tile shown, takes Text from the banner with the same id in the new
        /// section. Banners absent from the new section keep their current text.
        /// </summary>
        private void UpdateSvodProductText(CarouselContainerTileModel container, SectionModel newSection)
        {
            foreach (var item in container.Items.OfType<BannerTileModel>())
            {
                var sectionUpdateVersion = newSection.Tiles.OfType<BannerTileModel>().FirstOrDefault(t => t.Id == item.Id);
                if (sectionUpdateVersion != null)
                {
                    item.Text = sectionUpdateVersion.Text;
                }
            }
        }

        /// <summary>
        /// Returns null when the section's tiles are null or empty, and callers skip it. Otherwise
        /// the type picks a builder. Plain continue watching gets a limit of 12, while unlisted
        /// types get no limit, though GetCarouselContainer still caps them at 12 tiles.
        /// </summary>
        private CarouselContainerTileModel CreateSectionContainer(SectionModel section)
        {
            if (section.Tiles?.Any() != true)
            {
                return null;
            }

            switch (section.SectionType)
            {
                case SectionType.NowOnTV:
                    return GetNowOnTvContainer(section);
                case SectionType.Banner:
                    return GetBannersContainer(section);
                case SectionType.ContentAccessContinueWatching:
                    return GetContinueWatchingContainer(section);
                case SectionType.NetworkPVRScheduled:
                case SectionType.NetworkPVRRecorded:
                case SectionType.NetworkPVRLocal:
                    return GetRecordingsContainer(section);
                case SectionType.FavoriteVOD:
                    return GetFavoritesSectionContainer(section);
                case SectionType.ProductionPackage:
                    return GetSvodsContainer(section);
                case SectionType.SvodProducts:
                    return GetMySvodProductsContainer(section);
                case SectionType.ContinueWatching:
                    return GetCarouselContainer(section, 12);
                default:
                    return GetCarouselContainer(section);
            }
        }

        /// <summary>
        /// Starts from the generic 12-tile container, then replaces its items with NowOnTvTileModel
        /// tiles only, at most 12. The generic builder keeps only list tiles, so now-on-TV tiles
        /// would otherwise be lost.
        /// </summary>
        private CarouselContainerTileModel GetNowOnTvContainer(SectionModel section)
        {
            var container = GetCarouselContainer(section, 12);
            container.MobileLayoutKind = "now-on-tv-carousel-container";
            container.HeaderText = stringsService.Format("sdk.nowOnTv");
            // Take reads ItemsLimit.Value, which GetCarouselContainer set to 12 above, so the
            // Value access has a value to read.
            var newItems = section.Tiles.OfType<NowOnTvTileModel>().Take(container.ItemsLimit.Value);
            container.Items = new ThreadSafeObservableCollection<IBaseTileModel>(newItems);
            container.TileWidth = CalleLinConstants.Sizes.SmallPhotoTileWidth;
            container.HasAnyItems = container.Items.Count > 0;
            container.NavigationCommand = GoToNowOnTvCommand;
            return container;
        }

        /// <summary>
        /// Keeps every banner tile with no limit. The layout comes from the template name, and the
        /// arrow is hidden by GetIsSubheaderArrowVisible for banner sections.
        /// </summary>
        private CarouselContainerTileModel GetBannersContainer(SectionModel section)
        {
            var container = new CarouselContainerTileModel
            {
                MobileLayoutKind = GetBannerCarouselLayoutType(section),
                CarouselId = section.SectionId,
                SectionType = section.SectionType,
                HeaderText = section.PortalName
            };
            var newItems = section.Tiles.OfType<IBannerTileModel>();
            var firstItem = newItems.FirstOrDefault();
            container.Items = new ThreadSafeObservableCollection<IBaseTileModel>(newItems);
            container.HasAnyItems = container.Items.Count > 0;
            // Width comes from the first banner; with no banner tile in the section it falls back
            // to 328.
            container.TileWidth = firstItem?.TileWidth ?? 328;
            container.IsSubheaderArrowVisible = GetIsSubheaderArrowVisible(section.SectionType);
            return container;
        }

        /// <summary>
        /// Builds a large banner list container for SVOD product sections. It keeps all banner
        /// tiles, hides the arrow, and falls back to the large photo tile width when there is no
        /// banner.
        /// </summary>
        private CarouselContainerTileModel GetMySvodProductsContainer(SectionModel section)
        {
            var newItems = section.Tiles.OfType<IBannerTileModel>();
            var firstItem = newItems.FirstOrDefault();
            return new CarouselContainerTileModel
            {
                MobileLayoutKind = "banner-list-large-container",
                CarouselId = section.SectionId,
                SectionType = section.SectionType,
                HeaderText = section.PortalName,
                IsSubheaderArrowVisible = GetIsSubheaderArrowVisible(section.SectionType),
                TileWidth = firstItem?.TileWidth ?? CalleLinConstants.Sizes.LargePhotoTileWidth,
                Items = new ThreadSafeObservableCollection<IBaseTileModel>(newItems)
            };
        }

        private CarouselContainerTileModel GetContinueWatchingContainer(SectionModel section)
        {
            var container = GetCarouselContainer(section, 12);
            container.NavigationCommand = GoToContinueWatchingCommand;
            // The parameter is the arrow flag itself, which GoToContinueWatchingCommand uses as
            // its can-execute value. UpdateSectionsOnUi rewrites it when the arrow changes.
            container.NavigationParameter = container.IsSubheaderArrowVisible;
            return container;
        }

        private CarouselContainerTileModel GetFavoritesSectionContainer(SectionModel section)
        {
            var container = GetCarouselContainer(section, 12);
            container.NavigationCommand = GoToFavoritesSectionCommand;
            // Replaces the toplist model from GetCarouselContainer. HasMore follows the arrow,
            // which for favorites counts only tile ids whose Type is not "chn".
            container.NavigationParameter = new ToplistNavigationModel
            {
                HasMore = container.IsSubheaderArrowVisible,
                ImageRole = section.SectionTemplate.ImageRole,
                PageTitle = section.PortalName,
                SectionCodename = section.SectionContentCodename
            };
            return container;
        }

        private CarouselContainerTileModel GetSvodsContainer(SectionModel section)
        {
            var container = GetCarouselContainer(section, 12);
            container.NavigationCommand = GoToSvodsCommand;
            // More than 12 tile ids shows the arrow. Null TilesIds gives a null comparison, which
            // is false, so the arrow is hidden.
            var showAllArrow = section.TilesIds?.Count > 12;
            // The tuple shape must match the (string, bool) parameter of GoToSvodsCommand, or the
            // command would not receive it in the form it expects.
            container.NavigationParameter = (container.HeaderText, showAllArrow);
            container.IsSubheaderArrowVisible = showAllArrow;
            return container;
        }

        private CarouselContainerTileModel GetRecordingsContainer(SectionModel section)
        {
            var container = GetCarouselContainer(section, 12);
            // Network PVR takes precedence over local PVR. The recorded section opens the recorded
            // list, while scheduled and local sections open the recording list. With neither
            // enabled, the generic navigation set by GetCarouselContainer stays.
            if (configuration.IsNetworkPvrEnabled)
            {
                container.NavigationCommand = GoToNetworkRecordingsCommand;
                container.NavigationParameter = section.SectionType == SectionType.NetworkPVRRecorded
                    ? RecordingStatus.Recorded
                    : RecordingStatus.Recording;
            }
            else if (configuration.IsLocalPvrEnabled)
            {
                container.NavigationCommand = GoToLocalRecordingsCommand;
            }

            return container;
        }

        /// <summary>
        /// Keeps only list tiles, capped at itemsLimit when given and at 12 in any case. The arrow
        /// shows when the total count exceeds 12. Example: 20 tile ids with 15 loaded tiles and no
        /// limit gives 12 tiles, the arrow, and HasMore true.
        /// </summary>
        private CarouselContainerTileModel GetCarouselContainer(SectionModel section, int? itemsLimit = null)
        {
            var container = new CarouselContainerTileModel
            {
                MobileLayoutKind = GetCarouselLayoutKind(section),
                HeaderText = section.PortalName,
                CarouselId = section.SectionId,
                SectionType = section.SectionType,
                ItemsLimit = itemsLimit
            };

            // Lazy sequence: Any, FirstOrDefault and Take each re-enumerate section.Tiles rather
            // than a stored list.
            var newItems = section.Tiles.OfType<TalladexListTileModel>();
            if (container.ItemsLimit.HasValue)
            {
                newItems = newItems.Take(container.ItemsLimit.Value);
            }

            container.HasAnyItems = newItems.Any();
            // Width comes from the first list tile kept, or 0 when there is none.
            container.TileWidth = newItems.FirstOrDefault()?.TileWidth ?? 0;

            // The total is counted per type. Favorites count ids whose Type is not "chn"; continue
            // watching counts the loaded tiles; other types count TilesIds, which can exceed the
            // tiles actually loaded.
            var totalItemsCount = 0;
            if (container.SectionType == SectionType.FavoriteVOD)
            {
                totalItemsCount = section.TilesIds?.Where(t => t.Type != "chn").Count() ?? 0;
            }
            else if (container.SectionType == SectionType.ContentAccessContinueWatching)
            {
                totalItemsCount = section.Tiles?.Count ?? 0;
            }
            else
            {
                totalItemsCount = section.TilesIds?.Count ?? 0;
            }

            container.IsSubheaderArrowVisible = GetIsSubheaderArrowVisible(section.SectionType, totalItemsCount > 12);
            container.Items = new ThreadSafeObservableCollection<IBaseTileModel>(newItems.Take(12));
            // With the arrow visible and the algorithm parameters naming a collection or category,
            // the arrow opens a collection page. Otherwise it opens the details toplist through
            // GoToDetailsCommand.
            if (container.IsSubheaderArrowVisible && section.AlgorithmParameters != null
                && (!string.IsNullOrWhiteSpace(section.AlgorithmParameters.CollectionCodename) || !string.IsNullOrWhiteSpace(section.AlgorithmParameters.CategoryCodename)))
            {
                container.NavigationParameter = new VodsPageParameters("Collection", section.AlgorithmParameters) { Title = section.PortalName };
                container.NavigationCommand = GoToCollectionCommand;
            }
            else
            {
                container.NavigationParameter = new ToplistNavigationModel
                {
                    ToplistCodename = section.ToplistCodename,
                    PageTitle = section.PortalName,
                    SectionCodename = section.SectionContentCodename,
                    ImageRole = section.SectionTemplate.ImageRole,
                    HasMore = section.TilesIds?.Count > 12
                };
                container.NavigationCommand = GoToDetailsCommand;
            }

            return container;
        }

        /// <summary>
        /// Maps the template's size and image role to a layout key. Small posters share the medium
        /// poster layout, and logos use the photo layouts. No tiles, or a pair missing from the
        /// map, gives the plain carousel layout.
        /// </summary>
        protected virtual string GetCarouselLayoutKind(SectionModel section)
        {
            if (section.Tiles?.FirstOrDefault() == null)
            {
                return "carousel-container";
            }

            var carouselsLayoutMap = new Dictionary<(TileSize, ImageRole), string>
            {
                { (TileSize.Small, ImageRole.Photo), "carousel-container-small-photo" },
                { (TileSize.Medium, ImageRole.Photo), "carousel-container-medium-photo" },
                { (TileSize.Large, ImageRole.Photo), "carousel-container-large-photo" },
                { (TileSize.XLarge, ImageRole.Photo), "carousel-container-xlarge-photo" },
                { (TileSize.Small, ImageRole.Poster), "carousel-container-medium-poster" },
                { (TileSize.Medium, ImageRole.Poster), "carousel-container-medium-poster" },
                { (TileSize.Large, ImageRole.Poster), "carousel-container-large-poster" },
                { (TileSize.XLarge, ImageRole.Poster), "carousel-container-xlarge-poster" },
                { (TileSize.Small, ImageRole.Logo), "carousel-container-small-photo" },
                { (TileSize.Medium, ImageRole.Logo), "carousel-container-medium-photo" },
                { (TileSize.Large, ImageRole.Logo), "carousel-container-large-photo" },
                { (TileSize.XLarge, ImageRole.Logo), "carousel-container-xlarge-photo" }
            };

            var template = section.SectionTemplate;
            if (!carouselsLayoutMap.TryGetValue((template.Size, template.ImageRole), out var layoutKind))
            {
                layoutKind = "carousel-container";
            }

            return layoutKind;
        }

        /// <summary>
        /// Only banner sections use the template name. Unknown or missing names fall back to the
        /// photo banner layout, and non-banner sections get the plain carousel layout.
        /// </summary>
        protected virtual string GetBannerCarouselLayoutType(SectionModel section)
        {
            if (section.SectionType != SectionType.Banner)
            {
                return "carousel-container";
            }

            var styleMap = new Dictionary<string, string>
            {
                ["BannerPhoto"] = "banners-photo-container",
                ["BannerExtravaganza"] = "banners-photo-container",
                ["BannerPanorama"] = "banners-panorama-container",
                ["BannerWithChildren"] = "banners-panorama-container",
                ["BannerList"] = "banners-list-container",
                ["BannerListLarge"] = "banner-list-large-container",
                ["BannerCategories"] = "banners-categories-container"
            };

            var templateName = section.SectionTemplate?.Name;
            if (templateName == null || !styleMap.TryGetValue(templateName, out var bannerType))
            {
                bannerType = "banners-photo-container";
            }

            return bannerType;
        }

        /// <summary>
        /// Order of work: snapshot the tiles, start the permission check, update progress and date
        /// texts synchronously, update banners, start EPG progress and optionally continue-watching
        /// progress, set watched flags, then await everything. With no tiles given, every shown
        /// carousel tile is used.
        /// </summary>
        protected virtual async Task UpdateTilesStatusesAsync(IEnumerable<IBaseTileModel> tiles = null, bool shoudDownloadContinueContents = false)
        {
            if (disposed)
            {
                return;
            }

            Logger.Start(out var logId);

            List<IBaseTileModel> tilesList;
            // The snapshot can throw if Model.Items changes during enumeration. In that case this
            // whole status update is skipped rather than applied to partial data.
            try
            {
                tilesList = (tiles ?? AllTilesQuery).ToList();
            }
            catch (InvalidOperationException)
            {
                return;
            }

            // Lazy over the snapshot list, so later changes to Model.Items do not affect it.
            var programTileModels = tilesList.OfType<NowOnTvTileModel>();

            var permissionTask = UpdatePermissionsAsync(tilesList);

            var progressableTiles = tilesList.OfType<ITileProgress>();
            progressableTiles.UpdateProgress();

            // VOD tiles get a day text without the year. Other tiles with a start get a dynamic
            // day text with the year. Tiles without a start but with a past premiere hide the
            // pre-channel description and clear the start time.
            foreach (var tile in tilesList.OfType<TalladexListTileModel>())
            {
                if (tile.AssetType == AssetType.Vod)
                {
                    tile.DateHeader = dayFormatService.GetAssetDay(tile.Start, tile.Stop, 5, isDynamic: false, hideYear: true, addHour: false);
                    tile.PreChannelDescription = dayFormatService.GetAssetDay(tile.Start, tile.Stop, 5, isDynamic: false, hideYear: true, addHour: false);
                }
                else if (tile.Start != DateTimeOffset.MinValue)
                {
                    tile.DateHeader = dayFormatService.GetAssetDay(tile.Start, tile.Stop, 5, isDynamic: true, hideYear: false, addHour: false);
                    tile.PreChannelDescription = dayFormatService.GetAssetDay(tile.Start, tile.Stop, 5, isDynamic: true, hideYear: false, addHour: false);
                }
                else if (tile.PremiereDate != null && tile.PremiereDate < DateTimeOffset.Now)
                {
                    tile.IsPreChannelDescriptionVisible = false;
                    tile.StartTime = string.Empty;
                }
            }

            bannersService.UpdateBanners(tilesList.OfType<IBannerTileModel>());

            var epgTask = nowOnTvTilesService.UpdateProgressAsync(programTileModels);

            var tasks = new List<Task>(3)
            {
                permissionTask,
                epgTask
            };

            // Only loads and refreshes pass true, so UpdaterCommand and region updates skip the
            // watching-progress download.
            if (shoudDownloadContinueContents)
            {
                tasks.Add(continueContentsManager.GetAndUpdateWatchingProgressAsync(tilesList));
            }

            // Runs before the await, so watched markers are set without waiting for network
            // results.
            UpdateIconsVisibility(tilesList);

            await Task.WhenAll(tasks).ConfigureAwait(false);

            Logger.Stop(logId);
        }

        /// <summary>
        /// One permission request covers all tiles, and each result is applied with the current
        /// login state. Tiles that are not base tile models are not updated.
        /// </summary>
        private async Task UpdatePermissionsAsync(IEnumerable<IBaseTileModel> tileModels)
        {
            try
            {
                // A now-on-TV tile is checked through its first asset, and tiles without one are
                // dropped. Results are matched back by the codename checked, the first asset's for
                // a now-on-TV tile.
                var baseTileModels = tileModels as IBaseTileModel[] ?? tileModels.ToArray();
                var tilesForCheckingPermissions = baseTileModels.Select(t =>
                {
                    IBaseTileModel tileModel = t;
                    if (t is NowOnTvTileModel programTile)
                    {
                        tileModel = programTile.FirstAsset;
                    }

                    return tileModel;
                }).Where(t => t != null).ToList();

                // The result map is keyed by codename, which is why results are matched back
                // through the codename of the tile, or of its first asset.
                var permissionsMap = await permissionService.CheckUserPermissionAsync(tilesForCheckingPermissions).ConfigureAwait(false);

                foreach (var tileModel in baseTileModels.OfType<TalladexBaseTileModel>())
                {
                    string assetCodename = tileModel.Codename;
                    if (tileModel is NowOnTvTileModel programTileModel)
                    {
                        assetCodename = programTileModel.FirstAsset?.Codename;
                    }

                    // Tiles with a blank codename, or with no entry in the result map, keep their
                    // previous permissions.
                    if (!string.IsNullOrWhiteSpace(assetCodename) && permissionsMap.TryGetValue(assetCodename, out var permissionResponse))
                    {
                        tileModel.SetPermissions(permissionResponse, userManager.IsLoggedIn);
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // "Operation cannot be performed for automatically cached items, consider cloning in the handler for CollectionChanged" error will be thrown if we try to update item/items during thread-unsafe callback invocation. In this case we're continuing to update process to make it able for new thread-safe callback invocation. 
            }
        }

        /// <summary>
        /// A null list is ignored. With no playing asset every flag is cleared; otherwise only the
        /// tile matching the playing codename is marked, a now-on-TV tile through its first asset.
        /// </summary>
        private void UpdateIconsVisibility(IEnumerable<IBaseTileModel> tileModels)
        {
            if (tileModels == null)
            {
                return;
            }

            foreach (var tile in tileModels)
            {
                if (tile is NowOnTvTileModel programTile)
                {
                    programTile.IsWatched = !string.IsNullOrWhiteSpace(playingAssetCodename) && programTile.FirstAsset?.Codename == playingAssetCodename;
                }
                else if (tile is TalladexBaseTileModel talladexBaseTileModel)
                {
                    talladexBaseTileModel.IsWatched = !string.IsNullOrWhiteSpace(playingAssetCodename) && talladexBaseTileModel.Codename == playingAssetCodename;
                }
            }
        }

        /// <summary>
        /// A null asset clears the playing codename, and with it every watched flag. The tiles are
        /// copied with ToList before the flags are changed.
        /// </summary>
        private void OnPlayerAssetUpdated(IPlayAssetModel playAssetModel)
        {
            playingAssetCodename = playAssetModel?.Codename;
            var tiles = AllTilesQuery.ToList();
            UpdateIconsVisibility(tiles);
        }

        /// <summary>
        /// Acts on the first container of the given type, finding the tile by codename. A full
        /// section of 12 tiles drops the tile and refreshes, so the server can refill it. A smaller
        /// one drops the tile and recomputes the arrow and HasAnyItems. Example: 5 tiles become 4,
        /// and the arrow is hidden unless the type forces it.
        /// </summary>
        private async Task RemoveTileFromSectionAsync(SectionType sectionType, string assetCodename)
        {
            var section = Model.Items.OfType<CarouselContainerTileModel>().FirstOrDefault(c => c.SectionType == sectionType);

            if (section == null)
            {
                return;
            }

            var tileForDeletion = section.Items?.FirstOrDefault(x => x.Codename == assetCodename);

            if (tileForDeletion != null)
            {
                if (section.Items.Count == 12)
                {
                    section.Items.Remove(tileForDeletion);
                    await UpdateDataAsync();
                }
                else
                {
                    section.Items.Remove(tileForDeletion);
                    section.IsSubheaderArrowVisible = GetIsSubheaderArrowVisible(section.SectionType, section.Items.Count > 12);
                    section.HasAnyItems = section.Items.Count > 0;
                }
            }

            // Also runs when no tile matched, so a container already marked empty is removed from
            // the page as well.
            if (!section.HasAnyItems)
            {
                Model.Items.Remove(section);
            }
        }

        /// <summary>
        /// Applies only to continue-watching sections, remembering them for the agreement handler.
        /// With no flag given, the user's catch-up agreement is fetched. With no agreement or no
        /// value, the section passes unchanged.
        /// </summary>
        private async Task<bool> ValidateCatchupSectionAgainstAgreementsAsync(SectionModel sectionModel, CarouselContainerTileModel container, bool? isCatchupAgreementOn = null)
        {
            if (sectionModel.SectionType == SectionType.ContentAccessContinueWatching)
            {
                continueWatchingSectionModel = sectionModel;
                continueWatchingContainer = container;
                AgreementModel catchupAgreement = null;
                if (isCatchupAgreementOn is null)
                {
                    var userAgreements = await userAgreementService.GetAllUserAgreementsAsync().ConfigureAwait(false);

                    catchupAgreement = userAgreements?.FirstOrDefault(a => a.DefinitionCodename == "catchup-agreement");
                    isCatchupAgreementOn = catchupAgreement?.AgreementValue;
                }

                if (!isCatchupAgreementOn.HasValue)
                {
                    return true;
                }

                // With the agreement on, recommendation tiles are kept unless they are programmes
                // that start before the agreement's last change.
                if (isCatchupAgreementOn == true)
                {
                    var programs = sectionModel.Tiles
                                        .OfType<RecommendationTileModel>()
                                        .Where(x => x.Type != "prg" || x.Start > catchupAgreement?.LastChangeDate);

                    container.Items = new ThreadSafeObservableCollection<IBaseTileModel>(programs);
                    // Writing the filtered list back into the section model means a later call,
                    // such as the agreement handler's, filters the reduced set.
                    sectionModel.Tiles = container.Items;
                }
                else if (isCatchupAgreementOn == false)
                {
                    // With the agreement off, programme tiles are dropped and at most 12 remain.
                    // The section is rejected when nothing is left.
                    var tilesWithoutArchive = sectionModel.Tiles.Where(x => x.Type != "prg");

                    container.Items = new ThreadSafeObservableCollection<IBaseTileModel>(tilesWithoutArchive.Take(12));
                    sectionModel.Tiles = container.Items;

                    return container.Items.Any();
                }
            }
            return true;
        }

        /// <summary>
        /// Handles region changes from the subscription taken in OnAppearingAsync. Region data is
        /// marked current first, then the refresh and a second status pass, the latter without the
        /// continue-watching download, run on a thread-pool task.
        /// </summary>
        private async void OnRegionUpdated(Dictionary<string, RegionResult> currentRegions)
        {
            userStateManager.UpdateInfoAboutDataRelatedWithRegion("Main");

            await Task.Run(async () =>
            {
                await UpdateDataAsync().ConfigureAwait(false);
                await UpdateTilesStatusesAsync().ConfigureAwait(false);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Repeated calls return at once. The disposed flag is set first, so UpdateDataAsync and
        /// UpdateTilesStatusesAsync return early for calls that start after this point. The
        /// semaphore, the player subscription and the messaging subscriptions are then released.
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
                updateSectionsSemaphore.Dispose();
                playerAssetUpdateSubscription.Dispose();
                MessagingCenter.Unsubscribe<ChannelController>(this, "FavoritesUpdated");
                MessagingCenter.Unsubscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(this, "ToggleFavoriteVod");
                MessagingCenter.Unsubscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteLocalRecording");
                MessagingCenter.Unsubscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteNetworkRecording");
                MessagingCenter.Unsubscribe<AgreementsController, bool>(this, "UpdateCatchups");
            }

            base.Dispose(disposing);
        }
    }
}
