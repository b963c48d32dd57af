/*
 * Builds and maintains the model for the "my zone" home screen. Each time the screen appears, it
 * starts parallel fetches for recommendations, continue-watching, recordings, favorite VODs and
 * banners, each gated by configuration flags or the user profile. It waits for all of them, then
 * fills the model's collections and HasAny flags. After that it refreshes watching progress and
 * permission-driven tile statuses. Between loads, messages from the toggle and remove commands
 * prune tiles from the model, and region changes re-run the status refresh; Dispose removes those
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Models.Navigation;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Video.Pvr.Messages;
using Xamarin.Forms;
using RegionResult = VellaTix.Sdk.Abstractions.Contracts.Messages.RegionResult;
using RecordingType = VellaTix.Sdk.Abstractions.Data.RecordingType;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Implements IAppearingAsync so the hosting page can call OnAppearingAsync on every
    /// appearance; Model, IsLoaded, StartDataLoad, FinishDataLoad and UpdaterCommand are used here
    /// but defined outside this class.
    /// </summary>
    public class MyZoneController : BaseController<MyZoneModel>, IAppearingAsync
    {
        private readonly IBannersService bannersService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IContinueContentsManager continueContentsManager;
        private readonly INavigationService navigationService;
        private readonly IRecommendationService recommendationService;
        private readonly ILocalPvrRecordingsManager localPvrRecordingsManager;
        private readonly IRegionManager regionManager;
        private readonly IPermissionService permissionService;
        private readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;
        private readonly ISettingsManager settingsManager;
        private readonly IStringsService stringsService;
        private readonly IUserAgreementService userAgreementService;
        private readonly IUserManager userManager;
        private readonly IVodService vodService;

        private readonly AppSettings appSettings;
        /// <summary>
        /// Created in the constructor and held only so Dispose can stop the region-change
        /// callbacks.
        /// </summary>
        private IDisposable regionUpdateSubscription;

        /// <summary>
        /// Set once by Dispose; OnAppearingAsync checks it after its first await, so a controller
        /// disposed during that wait stops before issuing any fetch.
        /// </summary>
        private bool disposed;

        private ICommand tapContinueWatchingCommand;
        private ICommand goToFavoriteVodsCommand;
        private ICommand goToNetworkRecordingsCommand;
        private ICommand goToLocalRecordingsCommand;
        private ICommand tapRecommendedCommand;

        /// <summary>
        /// ToplistCodename is filled from settings in SetCommands; this model is the parameter
        /// TapRecommendedCommand receives and passes to the "Recommended" page.
        /// </summary>
        public ToplistNavigationModel RecommendedToplistNavigationModel { get; } = new ToplistNavigationModel
        {
            PageTitleKey = "sdk.recommendedForToday",
        };

        public ToplistNavigationModel RecommendedCatchupsToplistNavigationModel { get; } = new ToplistNavigationModel
        {
            PageTitleKey = "sdk.recommendedForLastSevenDays",
        };

        public MyZoneController(
            AppSettings appSettings,
            IBannersService bannersService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContinueContentsManager continueContentsManager,
            IRecommendationService recommendationService,
            ILocalPvrRecordingsManager localPvrRecordingsManager,
            INavigationService navigationService,
            IRegionManager regionManager,
            IPermissionService permissionService,
            INetworkPvrRecordingsManager networkPvrRecordingsManager,
            ISettingsManager settingsManager,
            IStringsService stringsService,
            IUserAgreementService userAgreementService,
            IUserManager userManager,
            IVodService vodService)
        {
            this.appSettings = appSettings;
            this.bannersService = bannersService;
            this.configurationContainer = configurationContainer;
            this.continueContentsManager = continueContentsManager;
            this.recommendationService = recommendationService;
            this.localPvrRecordingsManager = localPvrRecordingsManager;
            this.navigationService = navigationService;
            this.regionManager = regionManager;
            this.permissionService = permissionService;
            this.networkPvrRecordingsManager = networkPvrRecordingsManager;
            this.stringsService = stringsService;
            this.settingsManager = settingsManager;
            this.userAgreementService = userAgreementService;
            this.userManager = userManager;
            this.vodService = vodService;

            // SetCommands reads settingsManager, so it must stay after the field assignments
            // above.
            SetCommands();

            // OnRegionUpdated is called for every region change pushed by the manager until
            // Dispose disposes this subscription.
            regionUpdateSubscription = regionManager.WhenRegionChanged.Subscribe(OnRegionUpdated);
            // Each subscription is identified by sender type, argument type and message name;
            // Dispose must unsubscribe with the same triple, or the handler keeps running after
            // disposal.
            MessagingCenter.Subscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(this, "ToggleFavoriteVod", (sender, arg) => DeleteFavoriteVod(arg));
            MessagingCenter.Subscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteLocalRecording", (sender, arg) => DeleteLocalRecording(arg));
            MessagingCenter.Subscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteNetworkRecording", (sender, arg) => DeleteNetworkRecording(arg));
        }

        public async Task OnAppearingAsync()
        {
            // On the first appearance the load state is started; on later appearances there is
            // only a 300 ms delay before everything is fetched again.
            if (!IsLoaded)
            {
                StartDataLoad(true);
            }
            else
            {
                await Task.Delay(300);
            }

            if (disposed)
            {
                return;
            }

            // A new collector per call, so WaitForAllAsync waits only for the tasks started in
            // this pass.
            IParallelTaskService tasks = new ParallelTaskService();

            // Left null when the PVR kind is disabled; the null checks below decide whether the
            // task joins the parallel wait.
            Task<IDictionary<int, GetRecordingsResponse.RecordingResult>> networkRecordingsTask = null;
            Task<IDictionary<int, GetRecordingsResponse.RecordingResult>> pendingNetworkRecordingsTask = null;
            // Defaults are already-completed empty tasks, so the .Result reads after the wait
            // return an empty sequence for any section whose fetch was skipped.
            var recommendedForTodayTask = Task.FromResult<IEnumerable<IBaseTileModel>>(Enumerable.Empty<IBaseTileModel>());
            var recommendedCatchupsTask = Task.FromResult<IEnumerable<IBaseTileModel>>(Enumerable.Empty<IBaseTileModel>());
            var continueWatchingTask = Task.FromResult<IEnumerable<IBaseTileModel>>(Enumerable.Empty<IBaseTileModel>());
            var favoriteVodsTask = Task.FromResult<IEnumerable<TalladexListTileModel>>(Enumerable.Empty<TalladexListTileModel>());

            if (configurationContainer.Configuration.IsNetworkPvrEnabled)
            {
                networkRecordingsTask = networkPvrRecordingsManager.GetRecordingsDataAsync();
            }

            if (configurationContainer.Configuration.IsLocalPvrEnabled)
            {
                pendingNetworkRecordingsTask = localPvrRecordingsManager.GetRecordingsDataAsync();
            }

            // Maps each tile type key to the layout codename requested for recommendation tiles;
            // both recommendation fetches share it.
            var customFieldsForTiles = new Dictionary<string, string>
            {
                ["prg"] = "recommended-epg-asset-small-photo",
                ["vod"] = "recommended-vod-asset-small-mix",
            };

            // A missing or empty codename setting skips "recommended for today", and the section
            // stays empty.
            string recommendedToplistTileCodename = settingsManager.GetSetting<string>("VellaTix.Tiles.RecommendedToplistCodename");
            if (!string.IsNullOrEmpty(recommendedToplistTileCodename))
            {
                recommendedForTodayTask = recommendationService.GetRecommendationTilesAsync(recommendedToplistTileCodename, customFieldsForTiles);
                tasks.AddTask(recommendedForTodayTask);
            }

            recommendedToplistTileCodename = settingsManager.GetSetting<string>("VellaTix.Tiles.RecommendedCatchupsToplistCodename");
            // Catchup recommendations need both the profile's catchup permission and a non-empty
            // codename setting.
            if (userManager.UserProfile.CatchupEnabled && !string.IsNullOrEmpty(recommendedToplistTileCodename))
            {
                recommendedCatchupsTask = recommendationService.GetRecommendationTilesAsync(recommendedToplistTileCodename, customFieldsForTiles);
                tasks.AddTask(recommendedCatchupsTask);
            }

            // Continue-watching is fetched when at least one content source is enabled: catchup,
            // VOD, local VOD, local PVR or network PVR.
            if (userManager.UserProfile.CatchupEnabled
                || configurationContainer.Configuration.AreVodsEnabled
                || configurationContainer.Configuration.AreVodsLocalEnabled
                || configurationContainer.Configuration.IsLocalPvrEnabled
                || configurationContainer.Configuration.IsNetworkPvrEnabled)
            {
                continueWatchingTask = continueContentsManager.GetContinueTilesAsync(
                    1,
                    12,
                    new List<TileTypes> {
                        new TileTypes("prg", "recommended-epg-asset-small-photo"),
                        new TileTypes("vod", "recommended-vod-asset-small-mix"),
                    }.AsEnumerable());
                tasks.AddTask(continueWatchingTask);
            }

            if (networkRecordingsTask != null)
            {
                tasks.AddTask(networkRecordingsTask);
            }

            if (pendingNetworkRecordingsTask != null)
            {
                tasks.AddTask(pendingNetworkRecordingsTask);
            }

            // Favorite VODs and banners are fetched on every appearance, with no configuration
            // gate.
            favoriteVodsTask = GetFavoriteVodsTilesAsync();
            tasks.AddTask(favoriteVodsTask);
            tasks.AddTask(GetBannersAsync());

            // Once this returns, every task added above has completed, so the .Result reads below
            // do not block; the recording data tasks are only awaited, and the recording tiles are
            // requested separately afterwards.
            await tasks.WaitForAllAsync();

            // Recording tiles are fetched one after another, after the parallel phase, and only
            // for the enabled PVR kinds.
            if (configurationContainer.Configuration.IsNetworkPvrEnabled)
            {
                var recordingTiles = await GetRecordingTilesAsync();
                PopulateNetworkRecordings(recordingTiles);
            }

            IEnumerable<IBaseTileModel> allTiles;
            if (configurationContainer.Configuration.IsLocalPvrEnabled)
            {
                List<RecordingTileModel> localRecordingTiles = await GetLocalRecordingTilesAsync();
                PopulateLocalRecordings(localRecordingTiles);
            }

            PopulateFavoriteVods(favoriteVodsTask);

            PopulateContinueWatching(continueWatchingTask);

            PopulateRecommended(recommendedForTodayTask.Result, recommendedCatchupsTask.Result);

            // Fills the subheader by formatting the localized string with an anonymous object
            // whose AppName property supplies the placeholder value.
            Model.NoContentSubheaderText = stringsService.Format("sdk.noRecordsSubheader", new { appSettings.AppName });

            // Must run after every Populate call, because it reads the HasAny flags they set.
            CheckIsDataVisible();

            // Progress is refreshed for network recordings and both recommendation lists; local
            // recordings, favorites and continue contents are left out.
            allTiles = Model.NetworkRecordings
                .Concat(Model.RecommendedCatchups)
                .Concat(Model.RecommendedForToday);

            // Watching-progress refresh and permission statuses run concurrently, and loading
            // finishes only after both complete.
            await Task.WhenAll(
                continueContentsManager.GetAndUpdateWatchingProgressAsync(allTiles),
                SetStatusesForAllTilesAsync());

            // Skipped when the controller was disposed early or when an awaited call above throws.
            this.FinishDataLoad();
        }

        /// <summary>
        /// The empty-state message shows only when all five sections are empty; favorite VODs are
        /// not counted, so a user who has only favorites still sees it.
        /// </summary>
        public void CheckIsDataVisible()
        {
            Model.ShowNoDataInfo =
                !Model.HasAnyNetworkRecordings &&
                !Model.HasAnyLocalRecordings &&
                !Model.HasAnyContinueContents &&
                !Model.HasAnyRecommendedForToday &&
                !Model.HasAnyRecommendedCatchups;
        }

        /// <summary>
        /// Requests up to 12 recorded and scheduled tiles, groups them by IsRecorded, and orders
        /// recorded items newest first and scheduled items soonest first. The recorded group comes
        /// first because ordering true-before-false is descending. Example: 10 recorded and 5
        /// scheduled give the 10 recorded followed by the 2 earliest scheduled, 12 in total.
        /// </summary>
        private async Task<List<RecordingTileModel>> GetRecordingTilesAsync()
        {
            IEnumerable<RecordingTileModel> recordingTiles =
                (await networkPvrRecordingsManager.GetRecordingTilesAsync(
                    "recording-asset-small-photo",
                    new[] {
                        // Dordenor.Video.Pvr's RecordingStatus has no New (not-yet-watched recording): Recorded covers it.
                        RecordingStatus.Recorded,
                        RecordingStatus.Scheduled,
                    }.ToList()
                    , 12))
                .OfType<RecordingTileModel>()
                .GroupBy(r => r.IsRecorded)
                .Select(g =>
                {
                    var isRecorded = g.Key;
                    var recordings = isRecorded
                        ? g.OrderByDescending(r => r.Start)
                        : g.OrderBy(r => r.Start);
                    return (isRecorded, recordings);
                })
                .OrderByDescending(g => g.isRecorded)
                .SelectMany(g => g.recordings)
                .Take(12);

            // Tags the tiles kept by Take as network recordings; the query is lazy, so this loop
            // and the ToList below each enumerate it.
            foreach (var recording in recordingTiles)
            {
                recording.RecordingType = RecordingType.NetworkPVR;
            }

            return recordingTiles.ToList();
        }

        /// <summary>
        /// Local recordings are sorted by ascending Start only, with no recorded/scheduled split,
        /// then capped at 12 and tagged Local.
        /// </summary>
        private async Task<List<RecordingTileModel>> GetLocalRecordingTilesAsync()
        {
            var recordingModel = await this.localPvrRecordingsManager.GetRecordingTilesAsync("recording-asset-small-photo", 12);

            IEnumerable<RecordingTileModel> recordingTiles =
                recordingModel.OfType<RecordingTileModel>()
                .OrderBy(x => x.Start)
                .Take(12);

            foreach (var recording in recordingTiles)
            {
                recording.RecordingType = RecordingType.Local;
            }

            return recordingTiles.ToList();
        }

        /// <summary>
        /// Keeps only list-tile favorites, caps them at 12 and marks each as favorite, so a later
        /// toggle message can report the change; the returned sequence is lazy and is enumerated
        /// again in PopulateFavoriteVods.
        /// </summary>
        private async Task<IEnumerable<TalladexListTileModel>> GetFavoriteVodsTilesAsync()
        {
            IEnumerable<TalladexListTileModel> favoriteVodsTiles = (await vodService.GetFavoriteVodsAsync("recommended-vod-asset"))
                .OfType<TalladexListTileModel>()
                .Take(12);

            foreach (TalladexListTileModel tile in favoriteVodsTiles)
            {
                tile.IsFavorite = true;
            }

            return favoriteVodsTiles;
        }

        /// <summary>
        /// Each command property has a private setter that goes through SetProperty; SetCommands
        /// assigns all of them once, from the constructor.
        /// </summary>
        public ICommand TapContinueWatchingCommand
        {
            get => tapContinueWatchingCommand;
            private set => SetProperty(ref tapContinueWatchingCommand, value);
        }

        public ICommand GoToFavoriteVodsCommand
        {
            get => goToFavoriteVodsCommand;
            private set => SetProperty(ref goToFavoriteVodsCommand, value);
        }

        public ICommand GoToNetworkRecordingsCommand
        {
            get => goToNetworkRecordingsCommand;
            private set => SetProperty(ref goToNetworkRecordingsCommand, value);
        }

        public ICommand GoToLocalRecordingsCommand
        {
            get => goToLocalRecordingsCommand;
            private set => SetProperty(ref goToLocalRecordingsCommand, value);
        }

        public ICommand TapRecommendedCommand
        {
            get => tapRecommendedCommand;
            private set => SetProperty(ref tapRecommendedCommand, value);
        }

        /// <summary>
        /// Besides creating the commands, this copies the toplist codenames from settings into the
        /// two navigation models. A blank codename makes TapRecommendedCommand's CanExecute false.
        /// </summary>
        protected override void SetCommands()
        {
            TapContinueWatchingCommand = new Command(async () => await GoToContinueWatchingAsync());
            GoToFavoriteVodsCommand = new Command(async () => await GoToFavoriteVodsAsync());
            GoToNetworkRecordingsCommand = new Command(async () => await GoToNetworkRecordingsAsync());
            GoToLocalRecordingsCommand = new Command(async () => await GoToLocalRecordignsAsync());
            RecommendedToplistNavigationModel.ToplistCodename = settingsManager.GetSetting<string>("VellaTix.Tiles.RecommendedToplistCodename");
            RecommendedCatchupsToplistNavigationModel.ToplistCodename = settingsManager.GetSetting<string>("VellaTix.Tiles.RecommendedCatchupsToplistCodename");
            TapRecommendedCommand = new Command<ToplistNavigationModel>(
                async navigationModel => await GoToRecommendedAsync(navigationModel),
                navigationModel => !string.IsNullOrWhiteSpace(navigationModel?.ToplistCodename));
            UpdaterCommand = new Command(UpdateData);
        }

        /// <summary>
        /// Each navigation command opens a page by its route name with no parameter; only the
        /// recommended route also receives a navigation model.
        /// </summary>
        private async Task GoToContinueWatchingAsync()
        {
            await navigationService.NavigationPages.NavigateToAsync("ContinueWatching");
        }

        private async Task GoToFavoriteVodsAsync()
        {
            await navigationService.NavigationPages.NavigateToAsync("FavoritesSection");
        }

        private async Task GoToNetworkRecordingsAsync()
        {
            await navigationService.NavigationPages.NavigateToAsync("NetworkRecordings");
        }

        private async Task GoToLocalRecordignsAsync()
        {
            await this.navigationService.NavigationPages.NavigateToAsync("LocalRecordings");
        }

        /// <summary>
        /// Repeats the CanExecute test, because Execute can be invoked without consulting
        /// CanExecute.
        /// </summary>
        private async Task GoToRecommendedAsync(ToplistNavigationModel navigationModel)
        {
            if (!string.IsNullOrWhiteSpace(navigationModel?.ToplistCodename))
            {
                await navigationService.NavigationPages.NavigateToAsync("Recommended", navigationModel);
            }
        }

        /// <summary>
        /// Bound through UpdaterCommand; it hands the current banner items to the banners service.
        /// </summary>
        private void UpdateData()
        {
            bannersService.UpdateBanners(Model.BannersModel.Items);
        }

        /// <summary>
        /// The toggle message fires in both directions; only an un-favorite (IsFavorite false)
        /// removes the tile, matched by Codename. A null asset gives null == false, which is false,
        /// so nothing happens.
        /// </summary>
        private void DeleteFavoriteVod(IFavoriteAssetModel favoriteAsset)
        {
            if (favoriteAsset?.IsFavorite == false)
            {
                var item = Model?.FavoriteVods?.FirstOrDefault(x => x.Codename == favoriteAsset.Codename);
                if (item != null)
                {
                    this.Model.FavoriteVods.Remove(item);
                    this.Model.HasAnyFavoriteVods = this.Model.FavoriteVods.Any();
                    this.CheckIsDataVisible();
                }
            }
        }

        /// <summary>
        /// Matches by Id against the local list; an unknown Id is a no-op. After a removal, the
        /// HasAny flag and the empty-state message are recomputed.
        /// </summary>
        private void DeleteLocalRecording(RecordingTileModel itemToDelete)
        {
            var item = this.Model.LocalRecordings.FirstOrDefault(x => x.Id == itemToDelete.Id);
            if (item != null)
            {
                this.Model.LocalRecordings.Remove(item);
                this.Model.HasAnyLocalRecordings = Model.LocalRecordings.Any();
                this.CheckIsDataVisible();
            }
        }

        /// <summary>
        /// Same as the local case, but against the network list, so each message only touches its
        /// own section.
        /// </summary>
        private void DeleteNetworkRecording(RecordingTileModel itemToDelete)
        {
            var item = this.Model.NetworkRecordings.FirstOrDefault(x => x.Id == itemToDelete.Id);
            if (item != null)
            {
                this.Model.NetworkRecordings.Remove(item);
                this.Model.HasAnyNetworkRecordings = this.Model.NetworkRecordings.Any();
                this.CheckIsDataVisible();
            }
        }

        /// <summary>
        /// An Rx callback that nothing awaits, so the status refresh can overlap a load that is in
        /// progress.
        /// </summary>
        private async void OnRegionUpdated(Dictionary<string, RegionResult> currentRegions)
        {
            await SetStatusesForAllTilesAsync();
        }

        /// <summary>
        /// Only non-empty sections are checked; local recordings and favorite VODs never receive
        /// permission statuses here.
        /// </summary>
        private async Task SetStatusesForAllTilesAsync()
        {
            IParallelTaskService tasks = new ParallelTaskService();

            if (this.Model.HasAnyNetworkRecordings)
            {
                tasks.AddTask(SetStatusesAndPlayButtonAsync(this.Model.NetworkRecordings));
            }

            if (this.Model.HasAnyRecommendedForToday)
            {
                tasks.AddTask(SetStatusesAndPlayButtonAsync(this.Model.RecommendedForToday));
            }

            if (this.Model.HasAnyRecommendedCatchups)
            {
                tasks.AddTask(SetStatusesAndPlayButtonAsync(this.Model.RecommendedCatchups));
            }

            if (this.Model.HasAnyContinueContents)
            {
                tasks.AddTask(SetStatusesAndPlayButtonAsync(this.Model.ContinueContents));
            }

            await tasks.WaitForAllAsync();
        }

        private async Task SetStatusesAndPlayButtonAsync(IEnumerable<IBaseTileModel> tileModels)
        {
            // Permission results are keyed by codename. Tiles without an entry keep their current
            // permissions, and only TalladexListTileModel tiles are updated.
            IDictionary<string, PermissionResponse> tilesPermissions =
                await this.permissionService.CheckUserPermissionAsync(tileModels.OfType<IBaseTileModel>().ToList());

            foreach (TalladexListTileModel tile in tileModels.OfType<TalladexListTileModel>())
            {
                if (tilesPermissions.TryGetValue(tile.Codename, out PermissionResponse permissionDetails))
                {
                    tile.SetPermissions(permissionDetails, userManager.IsLoggedIn);
                }
            }
        }

        /// <summary>
        /// Replaces the network collection wholesale with the sorted, tagged tiles and derives the
        /// HasAny flag from the new list.
        /// </summary>
        private void PopulateNetworkRecordings(List<RecordingTileModel> recordedAndScheduledTiles)
        {
            if (recordedAndScheduledTiles == null && !recordedAndScheduledTiles.Any())
            {
                return;
            }

            this.Model.NetworkRecordings = new ThreadSafeObservableCollection<IBaseTileModel>(recordedAndScheduledTiles);
            this.Model.HasAnyNetworkRecordings = this.Model.NetworkRecordings.Any();
        }

        /// <summary>
        /// A null list leaves the previous collection and flag untouched; an empty list clears the
        /// section.
        /// </summary>
        private void PopulateLocalRecordings(List<RecordingTileModel> localRecordingTiles)
        {
            if (localRecordingTiles == null)
            {
                return;
            }

            this.Model.LocalRecordings = new ThreadSafeObservableCollection<IBaseTileModel>(localRecordingTiles);
            this.Model.HasAnyLocalRecordings = this.Model.LocalRecordings.Any();
        }

        /// <summary>
        /// A null task or a null result becomes an empty list; only TalladexBaseTileModel tiles are
        /// kept. ToList ensures that UpdateProgress and the new collection work on the same
        /// instances.
        /// </summary>
        private void PopulateContinueWatching(Task<IEnumerable<IBaseTileModel>> continueWatchingTask)
        {
            IEnumerable<TalladexBaseTileModel> continueWatchingTalladex = continueWatchingTask?.Result?.OfType<TalladexBaseTileModel>().ToList()
                ?? Enumerable.Empty<TalladexBaseTileModel>();

            continueWatchingTalladex.UpdateProgress();

            Model.HasAnyContinueContents = continueWatchingTalladex.Any();
            Model.ContinueContents = new ThreadSafeObservableCollection<TalladexBaseTileModel>(continueWatchingTalladex);
        }

        /// <summary>
        /// A null argument keeps the previous collection, while the flags are always recomputed; a
        /// null collection yields false through ?. and == true. Each list is capped at 12.
        /// </summary>
        private void PopulateRecommended(IEnumerable<IBaseTileModel> recommendedForToday, IEnumerable<IBaseTileModel> recommendedCatchups)
        {
            if (recommendedForToday != null)
            {
                Model.RecommendedForToday = new ThreadSafeObservableCollection<IBaseTileModel>(recommendedForToday.Take(12).ToList());
            }

            if (recommendedCatchups != null)
            {
                Model.RecommendedCatchups = new ThreadSafeObservableCollection<IBaseTileModel>(recommendedCatchups.Take(12).ToList());
            }

            Model.HasAnyRecommendedForToday = Model.RecommendedForToday?.Any() == true;
            Model.HasAnyRecommendedCatchups = Model.RecommendedCatchups?.Any() == true;
        }

        /// <summary>
        /// The task has already completed in OnAppearingAsync, so Result returns at once; the flag
        /// follows the new collection's contents.
        /// </summary>
        private void PopulateFavoriteVods(Task<IEnumerable<TalladexListTileModel>> favoriteVodsTask)
        {
            Model.FavoriteVods = new ThreadSafeObservableCollection<TalladexListTileModel>(favoriteVodsTask.Result);

            Model.HasAnyFavoriteVods = Model.FavoriteVods.Any();
        }

        /// <summary>
        /// Banners count as already visible only for a logged-in user with existing items.
        /// Otherwise they are fetched again, and visibility then depends only on whether any tile
        /// came back, not on login. Width is the first tile's width rounded up, e.g. 320.4 becomes
        /// 321; with no tile it is 0 and the banners are hidden.
        /// </summary>
        private async Task GetBannersAsync()
        {
            Model.BannersModel.AreBannersVisible = userManager.IsLoggedIn && Model?.BannersModel?.Items?.Any() == true;

            if (!Model.BannersModel.AreBannersVisible)
            {
                var bannersTiles = await bannersService.GetBannersAsync("myzone-mobile", "BannerPanorama");
                Model.BannersModel.Items = new ThreadSafeObservableCollection<IBannerTileModel>(bannersTiles);
                var firstTile = Model.BannersModel.Items.FirstOrDefault();
                Model.BannersModel.TileWidth = Math.Ceiling(firstTile?.TileWidth ?? 0);
                Model.BannersModel.AreBannersVisible = firstTile != null;
            }
        }

        /// <summary>
        /// Idempotent: the flag is set before cleanup, so a second call returns at once.
        /// Subscriptions are released only on the disposing path, and the base class is always
        /// called on the first call.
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
                regionUpdateSubscription?.Dispose();
                regionUpdateSubscription = null;
                MessagingCenter.Unsubscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(this, "ToggleFavoriteVod");
                MessagingCenter.Unsubscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteLocalRecording");
                MessagingCenter.Unsubscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteNetworkRecording");
            }

            base.Dispose(disposing);
        }
    }
}
