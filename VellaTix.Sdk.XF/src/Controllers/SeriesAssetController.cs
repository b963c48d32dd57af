/*
 * Drives a series detail page: it loads the series details and the series asset, builds a season
 * selector and a short or full episode list, and decides whether the series, an episode or its
 * trailer may be played. OnAppearingAsync does the full load once (details, asset, similar tiles,
 * permissions, watching progress, season filter, short list) and only refreshes state on later
 * appearances. Play taps first store the target in the shared pendingPlayEpisode and then run
 * BasePlayTapCommand; SetupAssetForPlayAsync plays that stored episode when it is invoked. Player
 * asset updates, play-control messages and geolocation messages feed back into the episode rows
 * and the permission state. All of this is gated by the disposed flag, which Dispose sets while it
 * removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controls.AssetPage;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Video.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms;
using EpisodeGroup = Dordenor.Belberel.Tiles.Messages.EpisodeGroup;
using Color = Xamarin.Forms.Color;
using PlayerConfig = VellaTix.Sdk.Abstractions.Infrastructure.PlayerConfig;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Controller for Series asset
    /// </summary>
    public class SeriesAssetController : BaseAssetController, IAssetController, INavigationParameter, IAppearingAsync
    {
        /// <summary>
        /// Used only to show the no-access alert when a chosen episode cannot be played.
        /// </summary>
        private readonly IAlertService alertService;
        /// <summary>
        /// Supplies the app name that titles the no-access alert.
        /// </summary>
        private readonly AppSettings appSettings;
        private readonly IMapper mapper;
        private readonly IMediaFormatFinder mediaFormatFinder;
        private readonly ITilesApiConnector tilesApiConnector;
        /// <summary>
        /// Created in the constructor and disposed in Dispose; each player asset change is routed
        /// to OnPlayerAssetUpdated.
        /// </summary>
        private readonly IDisposable playerAssetUpdateSubscription;
        /// <summary>
        /// Length of the short episode window built by ShowShortEpisodesList. OnPlayerAssetUpdated
        /// also compares the shown list's size with it to pick which way to rebuild the list.
        /// </summary>
        private const int ShortListEpisodesCount = 3;
        /// <summary>
        /// Set once by Dispose. Async callbacks, CanExecutePlayCommand and CheckCanPlayOnPlayer
        /// read it so that work arriving after disposal stops early.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Holds the result of the most recent permission check, for the series or for an episode,
        /// whichever SetAssetPermissionsAsync checked last. While it is null,
        /// CalculateEpisodePlayButtonColor falls back to the page play button color.
        /// </summary>
        private PermissionResponse assetPermission;
        /// <summary>
        /// True while ShowGroupSelectionModalAsync runs; the can-execute delegate of
        /// ShowGroupFilterCommand reads it.
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesAssetController"/> class.
        /// </summary>
        /// <param name="alertService">Service to handle alerts</param>
        /// <param name="appSettings">Settings of the App</param>
        /// <param name="appDataContainer">Container of application state</param>
        /// <param name="chromecastService">Service to handle chromecast logic</param>
        /// <param name="playerEventFactory">Container of player events</param>
        /// <param name="playerManagerService">Page models management player</param>
        /// <param name="navigationService">Application navigation service</param>
        /// <param name="restrictedContentPermissionService">Age restriction service</param>
        /// <param name="userManager">Controls the access of the app's user</param>
        /// <param name="pinDialogService">Service to handling Pin dialog for current page</param>
        /// <param name="permissionService">Service for check user permission</param>
        /// <param name="productExpirationTimeService">Service for calculate and notification product expiration notification</param>
        /// <param name="regionManager">Handles the logic of region operations</param>
        /// <param name="accountViewsService">Provides methods to open login and registration views</param>
        /// <param name="stringsService">Provides methods to format the strings</param>
        /// <param name="toastService">Service to show the toast messages</param>
        /// <param name="tileModelFactory">Service to build talladex tile models</param>
        /// <param name="pageCacheProvider">Provides logic for clearing the page navigation stack</param>
        /// <param name="playerConfig">Configuration for video player</param>
        /// <param name="configurationContainer">Common settings of the SDK</param>
        /// <param name="scope">Handles the logic of register types</param>
        /// <param name="mapper">Service for handling object mapping</param>
        /// <param name="chromecastModelUpdater">Service to keep chromecast model data updated</param>
        /// <param name="dayFormatService">Service for formatting the day date</param>
        /// <param name="similarAssetsService">Handles the similar assets logic</param>
        /// <param name="continueContentsManager">Manages the continue contents</param>
        /// <param name="mediaFormatFinder">Checks whether media files can be played</param>
        /// <param name="devicePlatform">Platform Device with API for accessing system resources</param>
        /// <param name="currencyFormatter">Provides the methods to handle currency formatting</param>
        /// <param name="settingsManager">SDK platform settings manager</param>
        /// <param name="userTransactionsService">Handles the methods for buy modal screen</param>
        /// <param name="tilesApiConnector">Handles the tiles API calls</param>
        /// <param name="contextMenuService">Context menu service</param>
        /// <param name="paymentMessageHandler">Payment service message handler</param>
        /// <param name="deviceConfig">Describes configuration of the device</param>
        /// <param name="productDescriptionService">Service for formatting the details asset description</param>
        /// <param name="paymentServiceNameHandler">Handles the default payment method title and its labels</param>
        /// <param name="availabilityDescriptionService">Service to generate asset availability message</param>
        public SeriesAssetController(
            IAlertService alertService,
            AppSettings appSettings,
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IChromecastService chromecastService,
            IPlayerEventFactory playerEventFactory,
            IPlayerManagerServiceXf playerManagerService,
            INavigationService navigationService,
            IRestrictedContentPermissionService restrictedContentPermissionService,
            IUserManager userManager,
            IPinDialogService pinDialogService,
            IPermissionService permissionService,
            IProductExpirationTimeService productExpirationTimeService,
            IRegionManager regionManager,
            Belberel.Social.Abstractions.Services.IAccountViewsService accountViewsService,
            IStringsService stringsService,
            IToastService toastService,
            ITileModelFactory tileModelFactory,
            IPageCacheProvider pageCacheProvider,
            PlayerConfig playerConfig,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ILifetimeScope scope,
            IMapper mapper,
            IChromecastModelUpdater chromecastModelUpdater,
            IDayFormatService dayFormatService,
            ISimilarAssetsService similarAssetsService,
            IContinueContentsManager continueContentsManager,
            IMediaFormatFinder mediaFormatFinder,
            IDevicePlatform devicePlatform,
            ICurrencyFormatter currencyFormatter,
            ISettingsManager settingsManager,
            IUserTransactionsService userTransactionsService,
            ITilesApiConnector tilesApiConnector,
            IContextMenuService contextMenuService,
            IPaymentMessageHandler paymentMessageHandler,
            IDeviceConfig deviceConfig,
            IProductBuyDescriptionService productDescriptionService,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler,
            IAvailabilityDescriptionService availabilityDescriptionService)
            : base(appDataContainer, chromecastService, playerEventFactory, playerManagerService, navigationService, restrictedContentPermissionService, userManager, pinDialogService, permissionService, productExpirationTimeService, accountViewsService, stringsService, toastService, tileModelFactory, pageCacheProvider, playerConfig, configurationContainer, chromecastModelUpdater, dayFormatService, similarAssetsService, continueContentsManager, devicePlatform, currencyFormatter, settingsManager, userTransactionsService, contextMenuService, scope, mapper, paymentMessageHandler, regionManager, deviceConfig, productDescriptionService, paymentServiceNameHandler, availabilityDescriptionService)
        {
            this.alertService = alertService;
            this.appSettings = appSettings;
            this.mapper = mapper;
            this.mediaFormatFinder = mediaFormatFinder;
            this.tilesApiConnector = tilesApiConnector;

            // The async lambda becomes an async void action, so the observable does not wait for
            // OnPlayerAssetUpdated to finish before delivering the next value.
            this.playerAssetUpdateSubscription = this.playerManagerService.PlayerAssetUpdated.Subscribe(async x => await OnPlayerAssetUpdated(x));

            // Sets the same width as SetSimilarTilesSize. On iOS the height gets a first value
            // here, which HandleAssetLoadAsync later replaces with 280 or 182 depending on the
            // tile kind.
            Model.AssetSimilarTileWidth = double.Parse(Application.Current.Resources["MediumPosterTileWidth"].ToString());

            if (Device.RuntimePlatform == Device.iOS)
            {
                Model.AssetSimilarTileHeight = 280;
            }

            // Mirrors the play control's visibility and text color into this controller.
            // SetSelectedGroupEpisodes and CalculateEpisodePlayButtonColor read these two values
            // when they build episode rows.
            MessagingCenter.Subscribe<AssetPlayControl>(this, "PlayButtonColorChangedMessage", (assetPlayControl) =>
                {
                    IsPlayButtonVisible = assetPlayControl.IsVisible;
                    PlayButtonColor = assetPlayControl.TextColor;
                });

            // A geolocation change reruns UpdateDataAsync so that permissions and the availability
            // message are recomputed. Both message subscriptions are removed in Dispose.
            MessagingCenter.Subscribe<IGeolocationOperationsUpdater>(this, "GeolocationOperationChangeMessage", async _ => await GeolocationOperationsChangedAsync());
        }

        #region Bindable Properties

        /// <summary>
        /// Filled either by SetParameter from a SeasonNavigationModel or by a tiles API fetch in
        /// OnAppearingAsync or SetupControllerOnPlayerClose.
        /// </summary>
        private Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsResponse seriesDetails;

        /// <summary>
        /// Gets or sets the series tile details
        /// </summary>
        public GetSeriesDetailsResponse SeriesDetails
        {
            get => seriesDetails;

            set
            {
                // Skips the change notification when the same or an equal response is assigned
                // again.
                if (Equals(seriesDetails, value))
                {
                    return;
                }

                seriesDetails = value;
                OnPropertyChanged(nameof(SeriesDetails));
            }
        }

        /// <summary>
        /// Only OnPlayerAssetUpdated sets this, and only to true, once one of the shown episodes
        /// becomes the playing asset. SetSelectedGroupEpisodes then treats it as a reason to keep
        /// play buttons on the other episodes.
        /// </summary>
        private bool isWatched = false;

        /// <summary>
        /// Gets or sets a value indicating whether the asset has been watched by the user
        /// </summary>
        public bool IsWatched
        {
            get => isWatched;

            set
            {
                if (isWatched == value)
                {
                    return;
                }

                isWatched = value;
                OnPropertyChanged(nameof(IsWatched));
            }
        }

        /// <inheritdoc/>
        public async Task OnAppearingAsync()
        {
            // The first branch performs the full load and runs until a load completes. After
            // IsLoaded is set, later appearances take the lighter refresh in the else branch.
            if (!IsLoaded)
            {
                // Details already supplied through SetParameter are reused, so no fetch is made
                // for them.
                if (SeriesDetails == null)
                {
                    var seriesDetails = await tilesApiConnector.GetSeriesDetailsAsync(Model.CurrentAsset.Id);
                    SeriesDetails = seriesDetails;
                }

                // An id containing the substring "ssn" is swapped for the series id taken from the
                // details, so the asset lookup below always asks for the series. This step needs
                // SeriesDetails to be non-null.
                if (Model.CurrentAsset.Id.Contains("ssn"))
                {
                    Model.CurrentAsset.Id = SeriesDetails.Series.Id;
                }

                // A cancellation returns before IsLoaded is set, so the next appearance repeats
                // the whole first-load branch.
                try
                {
                    await SetupCurrentAssetAndDescriptionAsync(Model.CurrentAsset.Id, Model.CurrentAsset.Type, OnBackCancellationToken);
                    await HandleAssetLoadAsync(OnBackCancellationToken);
                }
                catch (OperationCanceledException)
                {
                    Logger.WriteLine("Load asset data was cancelled");
                    return;
                }

                // The filter model must exist before ShowShortEpisodesList, because that method
                // reads FilterSelectModel.SelectedFilter to find the season it shows.
                FilterSelectModel = CreateFilterSelectModel();
                ShowShortEpisodesList();

                IsLoaded = true;
                FinishDataLoad();
            }
            else
            {
                // Later appearances turn auto play off and refresh the login flag, because the
                // user may have logged in or out meanwhile. UpdateDataAsync then recomputes
                // permissions.
                AutoPlay = false;
                Model.IsUserLogged = userManager.IsLoggedIn;

                await UpdateDataAsync();
            }

            // Disposal during the awaits above, or a cancelled first load, ends the method before
            // it touches the player.
            if (disposed || !IsLoaded)
            {
                return;
            }

            // While a live player sits in the "Window" state, the page's own play button is
            // disabled. This check is skipped while a Chromecast session is connected.
            if (Model.CanPlay && playerManagerService.PlayerScopeIsLife && !chromecastService.IsConnected)
            {
                var playerLayerContainer = playerManagerService.Resolve<IPlayerLayerContainer>();
                Model.CanPlay = playerLayerContainer.CurrentPlayerState != "Window";
            }

            // Casting state, auto play and Chromecast updates are started only after the asset
            // data has loaded, because they depend on Model.CurrentAsset.
            CheckIsCasting();

            AutoPlayAsset();

            chromecastModelUpdater.StartUpdating();

            // The updater field belongs to the base controller and is used only when it has been
            // set.
            if (geolocationOperationsUpdater != null)
            {
                await geolocationOperationsUpdater.UpdateGeolocalizationOperationsAsync();
            }
        }

        /// <inheritdoc/>
        public void SetParameter(object parameter)
        {
            // Navigation from a tile always treats the target as a series asset of type "ser". The
            // pin dialog is shown only if the caller has not handled the pin already.
            if (parameter is BelberelNavigationModel navModel)
            {
                NavigationParameter = navModel;
                Model.CurrentAsset.Id = NavigationParameter.Id;
                Model.CurrentAsset.Type = "ser";
                Model.CurrentAsset.MobileKind = "series-asset";
                AutoPlay = NavigationParameter.AutoPlay;

                Model.ShouldShowPinDialog = !NavigationParameter.IsPinHandled;
            }

            // Promo code data comes from the buy flow. The return stops the method here, so the
            // season check below is skipped for this parameter.
            if (parameter is BuyAssetNavigationModel buyAssetNavigationModel)
            {
                Model.PromoCodeDetails = buyAssetNavigationModel.PromoCodeInfo.PromoCodeDetails;
                Model.PromoCode = buyAssetNavigationModel.PromoCodeInfo.PromoCode;
                return;
            }

            // Series details passed in here let OnAppearingAsync skip its own details fetch.
            if (parameter is SeasonNavigationModel seasonNavigationModel)
            {
                SeriesDetails = seasonNavigationModel.SerialDetails;
            }
        }
        #endregion

        #region Commands
        private FilterSelectModel filterSelectModel;

        /// <summary>
        /// Gets or sets model for filter views
        /// </summary>
        public FilterSelectModel FilterSelectModel
        {
            get => filterSelectModel;

            set
            {
                if (Equals(filterSelectModel, value))
                {
                    return;
                }

                filterSelectModel = value;
                OnPropertyChanged(nameof(FilterSelectModel));
            }
        }

        private ICommand watchTrailerCommand;

        /// <summary>
        /// Gets the actions for "Watch trailer" button
        /// </summary>
        public ICommand WatchTrailerCommand
        {
            get => watchTrailerCommand;

            private set
            {
                if (Equals(watchTrailerCommand, value))
                {
                    return;
                }

                watchTrailerCommand = value;
                OnPropertyChanged(nameof(WatchTrailerCommand));
            }
        }

        private ICommand showGroupFilterCommand;

        /// <summary>
        /// Gets the actions for click on season select element
        /// </summary>
        public ICommand ShowGroupFilterCommand
        {
            get => showGroupFilterCommand;

            private set
            {
                if (Equals(showGroupFilterCommand, value))
                {
                    return;
                }

                showGroupFilterCommand = value;
                OnPropertyChanged(nameof(ShowGroupFilterCommand));
            }
        }

        private ICommand showMoreCommand;

        /// <summary>
        /// Gets the actions for show more button in episode list
        /// </summary>
        public ICommand ShowMoreCommand
        {
            get => showMoreCommand;

            private set
            {
                if (Equals(showMoreCommand, value))
                {
                    return;
                }

                showMoreCommand = value;
                OnPropertyChanged(nameof(ShowMoreCommand));
            }
        }

        private ICommand playEpisodeCommand;

        /// <summary>
        /// Gets the actions for episode play button
        /// </summary>
        public ICommand PlayEpisodeCommand
        {
            get => playEpisodeCommand;

            private set
            {
                if (Equals(playEpisodeCommand, value))
                {
                    return;
                }

                playEpisodeCommand = value;
                OnPropertyChanged(nameof(PlayEpisodeCommand));
            }
        }

        private Command<bool> basePlayTapCommand;

        /// <summary>
        /// Gets the base command for play button for asset and episodes
        /// </summary>
        public Command<bool> BasePlayTapCommand
        {
            get => basePlayTapCommand;

            private set
            {
                if (Equals(basePlayTapCommand, value))
                {
                    return;
                }

                basePlayTapCommand = value;
                OnPropertyChanged(nameof(BasePlayTapCommand));
            }
        }

        /// <summary>
        /// Sets up commands
        /// </summary>
        protected override void SetCommands()
        {
            // The base commands are created first, so that PlayTapCommand assigned below replaces
            // the base version.
            base.SetCommands();
            WatchTrailerCommand = new Command(async () =>
            {
                // The episode to play is stored as pending before the trailer starts, so
                // CanExecutePlayCommand and later play taps compare against it.
                pendingPlayEpisode = Model.CurrentAsset.EpisodeToPlay;
                await WatchTrailerActionAsync();
            });

            // The delegate reads isBusy only when the command's can-execute state is queried.
            ShowGroupFilterCommand = new Command(async () => await ShowGroupSelectionModalAsync(), () => !isBusy);

            // The button is hidden before UpdateSelectedGroup runs, which makes it take the
            // full-season branch in place of keeping the short list.
            ShowMoreCommand = new Command(() =>
            {
                Model.CurrentAsset.IsShowMoreEpisodesButtonVisible = false;
                UpdateSelectedGroup();
            });

            // Rows for episodes outside the allowed region cannot execute this command. Otherwise
            // the tapped episode becomes pending and the shared play logic runs with
            // wasEpisodeTapped set to true.
            PlayEpisodeCommand = new Command<TalladexUserTileEpisodeModel>(episode =>
            {
                pendingPlayEpisode = episode;

                if (BasePlayTapCommand.CanExecute(true))
                {
                    BasePlayTapCommand.Execute(true);
                }
            }, episode => episode.IsAllowedInRegion);

            // The main play button targets the series' EpisodeToPlay, and it acts only while the
            // play control reports itself visible.
            PlayTapCommand = new Command(() =>
            {
                pendingPlayEpisode = Model.CurrentAsset.EpisodeToPlay;

                if (BasePlayTapCommand.CanExecute(false) && IsPlayButtonVisible)
                {
                    BasePlayTapCommand.Execute(false);
                }
            });

            // While this runs, isPlayCommandActive makes CanExecutePlayCommand false, which blocks
            // a second tap. The finally block clears the flag on every exit path: early returns, a
            // completed play, or an exception.
            BasePlayTapCommand = new Command<bool>(async (wasEpisodeTapped) =>
            {
                isPlayCommandActive = true;

                try
                {
                    if (!userManager.IsLoggedIn)
                    {
                        // A guest may play only when guest playback is configured and the series
                        // has free access. In every other case a guest is sent to the login view.
                        var canGuestPlay = configurationContainer.Configuration.CanGuestPlay && Model.CurrentAsset.IsFreeAccess;

                        if (!canGuestPlay)
                        {
                            await accountViewsService.OpenLoginViewAsync().ConfigureAwait(false);

                            return;
                        }
                    }

                    // An episode tap checks that episode's own region flag, and the main button
                    // checks the page-level region error. When a check fails, a toast appears
                    // whose text depends on whether the asset type is Vod or Episode.
                    if (wasEpisodeTapped ? !pendingPlayEpisode.IsAllowedInRegion : Model.IsRegionErrorVisible)
                    {
                        var message = Model.CurrentAsset.AssetType == AssetType.Vod || Model.CurrentAsset.AssetType == AssetType.Episode ? stringsService.Format("sdk.localizationRestrictionVod") : stringsService.Format("sdk.localizationRestrictionDetails");
                        toastService.ShowToast(message);

                        return;
                    }

                    // Nothing plays while the app is sleeping or when the pending episode has no
                    // playable stream.
                    if (StateManager.IsSleeping || !pendingPlayEpisode.HasPlayableStream)
                    {
                        return;
                    }

                    if (ScrollToTopAsync != null)
                    {
                        await ScrollToTopAsync().ConfigureAwait(false);
                    }

                    // After playback starts, the player's current page model is recorded. If the
                    // app went to sleep during the awaits above, the player scope that was just
                    // created is destroyed again.
                    await PlayActionAsync().ConfigureAwait(false);

                    currentAssetPageModel = playerManagerService.CurrentPageModel;

                    if (StateManager.IsSleeping && playerManagerService.PlayerScopeIsLife)
                    {
                        await playerEventFactory.ExecuteAsync("DestroyPlayerScope").ConfigureAwait(false);
                    }
                }
                finally
                {
                    isPlayCommandActive = false;
                }
            }, wasEpisodeTapped => CanExecutePlayCommand);
        }

        /// <summary>
        /// Gets a value indicating whether the PlayCommand can be executed:
        /// the asset or episode can be played, or the user is not logged in and the login is enabled
        /// </summary>
        protected override bool CanExecutePlayCommand
        {
            get
            {
                // A disposed controller or a missing asset always disables playing.
                if (disposed || Model.CurrentAsset == null)
                {
                    return false;
                }

                // Playing counts as new unless a live player is already playing the pending
                // episode. Example: the pending codename equals the player's codename, so
                // canPlayNewEpisode becomes false.
                var canPlayNewEpisode = true;

                if (playerManagerService.PlayerScopeIsLife)
                {
                    if (!string.IsNullOrWhiteSpace(pendingPlayEpisode?.Codename))
                    {
                        var playerInitializer = playerManagerService.Resolve<IPlayerInitializer>();
                        var playbackInfo = playerInitializer.GetPlaybackInfo();
                        canPlayNewEpisode = pendingPlayEpisode.Codename != playbackInfo.Codename;
                    }
                }

                // A logged-in user can also tap while the region error is visible, so that the tap
                // reaches the toast in BasePlayTapCommand. A logged-out user can tap whenever
                // login is enabled, so the tap can open the login view.
                var canPlayAsUserLogged = (userManager.IsLoggedIn && (canPlayNewEpisode || Model.IsRegionErrorVisible));
                var canPlayAsGuest = configurationContainer.Configuration.CanGuestPlay && Model.CurrentAsset.IsFreeAccess && canPlayNewEpisode;
                var canLogin = !userManager.IsLoggedIn && configurationContainer.Configuration.IsLoginEnabled;

                return !isPlayCommandActive && (((canPlayAsUserLogged) || canLogin) || canPlayAsGuest);
            }
        }

        /// <summary>
        /// Determines whether current asset or episode is casted on Chromecast
        /// </summary>
        /// <returns>Value indicating whether current asset or episode is casted on Chromecast or not</returns>
        protected override bool IsCurrentAssetCasting()
        {
            // Casting counts only when Chromecast reports a media codename and an asset is loaded.
            if (Model.CurrentAsset == null || string.IsNullOrWhiteSpace(chromecastService.CurrentMediaCodename))
            {
                return false;
            }

            var groups = Model.CurrentAsset.EpisodeGroups;

            if (groups == null)
            {
                return false;
            }

            // The cast media matches when it is any episode in any group of this series. The
            // series' own codename is not compared here.
            return groups.Any(eg => eg.Episodes.Any(e => e.Codename == chromecastService.CurrentMediaCodename));
        }

        /// <summary>
        /// Checks if asset or episode can be played on player
        /// </summary>
        /// <returns>Value indicating whether asset or episode can be played on player</returns>
        protected override bool CheckCanPlayOnPlayer(IBaseTileModel baseTileModel = null)
        {
            // With no argument, the series asset itself is checked.
            if (baseTileModel == null)
            {
                baseTileModel = Model.CurrentAsset;
            }

            // With no live player, or after disposal, nothing is already playing, so playing is
            // allowed.
            if (!playerManagerService.PlayerScopeIsLife || disposed)
            {
                return true;
            }

            var playerInitializer = playerManagerService.Resolve<IPlayerInitializer>();
            var playbackInfo = playerInitializer.GetPlaybackInfo();
            // Playing is refused when the tile is the asset now playing, or is the series whose
            // episode is now playing. Example: while an episode of this series plays, the series
            // asset yields false.
            return baseTileModel.Codename != playbackInfo.Codename && baseTileModel.Codename != playbackInfo.SeriesCodename;
        }

        /// <summary>
        /// Update all the dynamic visibility elements for the asset
        /// </summary>
        /// <returns>Awaiting task</returns>
        protected override async Task CheckVisibilityAsync()
        {
            // An asset without a codename has not loaded yet, so no checks are run.
            if (string.IsNullOrEmpty(Model.CurrentAsset.Codename))
            {
                return;
            }

            // Permissions come first because SetSeriesAvailabilityMessage reads the
            // IsRegionErrorVisible and IsAllowedInPackage values that this call sets.
            await SetAssetPermissionsAsync(Model.CurrentAsset);
            await UpdateBuyButtonAsync();

            SetSeriesAvailabilityMessage();

            // The similar-asset tiles get their visibility refreshed after the series' own state
            // is settled.
            await similarAssetsService.UpdateAssetsVisibilityAsync(Model.CurrentAsset.SimilarAssets);
        }

        /// <summary>
        /// Populate data required for asset play using underlying player
        /// </summary>
        /// <returns>Awaiting task</returns>
        protected override async Task SetupAssetForPlayAsync()
        {
            // Plays whatever episode the last tap stored in pendingPlayEpisode. A cancellation
            // caused by leaving the page is logged and not rethrown.
            try
            {
                await SetupEpisodeToPlayAsync(pendingPlayEpisode, OnBackCancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Logger.WriteLine("Load episode was cancelled");
            }
        }

        /// <summary>
        /// Sets up episode to play asynchronously
        /// </summary>
        /// <param name="episode">Episode to play</param>
        /// <param name="token">The Cancellation Token</param>
        /// <returns>Awaiting task</returns>
        private async Task SetupEpisodeToPlayAsync(TalladexUserTileEpisodeModel episode, CancellationToken token)
        {
            // The play service is resolved from the player scope on the main thread.
            IPlayAssetService playAssetService = null;

            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                playAssetService = playerManagerService.Resolve<IPlayAssetService>();
            });

            // With no episode, playback cannot start, so any live player scope is torn down.
            if (episode == null)
            {
                if (playerManagerService.PlayerScopeIsLife)
                {
                    await playerEventFactory.ExecuteAsync("DestroyPlayerScope").ConfigureAwait(false);
                }
            }
            else if (playAssetService != null)
            {
                // The pending episode is updated here as well, because next and previous
                // navigation enter this method without a tap.
                pendingPlayEpisode = episode;

                SetupControllerOnPlayerStart();

                // The episode is fetched as a standalone "vod" asset so that it carries its own
                // permissions and media. A null result ends the method without any other change.
                var episodeAsset = await GetCurrentAssetAsync(new TileIdTypePair(pendingPlayEpisode.Id, "vod", "vod-asset"), token).ConfigureAwait(false);

                if (episodeAsset == null)
                {
                    return;
                }

                // This overwrites page-level flags such as Model.CanPlay and
                // Model.IsRegionErrorVisible with values computed for the episode.
                await SetAssetPermissionsAsync(episodeAsset).ConfigureAwait(false);

                void SetWatchingStatus()
                {
                    // A fully watched episode (progress 100) keeps the fetched asset's start
                    // position. Example: progress 40 with 612.7 progress seconds gives a start of
                    // 613, because Convert.ToInt32 rounds to the nearest integer.
                    if (episode.WatchingProgress < 100)
                    {
                        var startPosition = Convert.ToInt32(episode.ProgressSeconds);
                        episodeAsset.StartPosition = startPosition > 0 ? startPosition : episodeAsset.StartPosition;
                    }

                    episodeAsset.WatchingProgress = episode.WatchingProgress > 0 ? episode.WatchingProgress : episodeAsset.WatchingProgress;
                }

                SetWatchingStatus();

                // The row's watched state is copied over so the player sees the same status as the
                // list.
                episodeAsset.HasBeenWatched = episode.HasBeenWatched;

                // An episode the user may not play destroys the player scope and shows a no-access
                // alert in place of playing.
                if (episodeAsset.CanPlay)
                {
                    if (ScrollToTopAsync != null)
                    {
                        await ScrollToTopAsync().ConfigureAwait(false);
                    }

                    await playAssetService.PlayAssetAsync(episodeAsset).ConfigureAwait(false);
                }
                else
                {
                    await playerEventFactory.ExecuteAsync("DestroyPlayerScope").ConfigureAwait(false);
                    await alertService.DisplayAlertAsync(appSettings.AppName, stringsService.Format("sdk.noAccess"), stringsService.Format("sdk.ok")).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Updates all the dynamic values for the asset
        /// </summary>
        /// <returns>Awaiting task</returns>
        protected override async Task UpdateDataAsync()
        {
            // Skipped after disposal.
            if (disposed)
            {
                return;
            }

            // Permission checks run on the thread pool only while no player scope is alive, which
            // leaves the state set for the playing episode in place during playback.
            if (!playerManagerService.PlayerScopeIsLife)
            {
                await Task.Run(
                    async () =>
                    {
                        await CheckVisibilityAsync();
                    }, OnBackCancellationToken).ConfigureAwait(false);
            }

            CheckIsCasting();
        }

        /// <summary>
        /// Method for handling transition on next episode
        /// </summary>
        /// <param name="nextEpisode">Next episode</param>
        /// <returns>Awaiting task</returns>
        public override async Task PlayNextAssetAsync(TalladexUserTileEpisodeModel nextEpisode)
        {
            // A null argument falls back to the series' own next episode. If none exists either,
            // the method does nothing.
            if (nextEpisode == null)
            {
                nextEpisode = Model.CurrentAsset?.NextEpisode;
            }

            if (nextEpisode == null)
            {
                return;
            }

            try
            {
                await SetupEpisodeToPlayAsync(nextEpisode, OnBackCancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Logger.WriteLine("Load episode was cancelled");
            }
        }

        /// <summary>
        /// Method for handling transition on previous episode
        /// </summary>
        /// <param name="previousEpisode">Previous episode</param>
        /// <returns>Awaiting task</returns>
        public override async Task PlayPreviousAssetAsync(TalladexUserTileEpisodeModel previousEpisode)
        {
            // Mirrors PlayNextAssetAsync, using the previous episode.
            if (previousEpisode == null)
            {
                previousEpisode = Model.CurrentAsset?.PreviousEpisode;
            }

            if (previousEpisode == null)
            {
                return;
            }

            try
            {
                await SetupEpisodeToPlayAsync(previousEpisode, OnBackCancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Logger.WriteLine("Load episode was cancelled");
            }
        }

        /// <summary>
        /// Update information related to the information bar below play button
        /// EXAMPLE: Available to the (DateTime)
        /// </summary>
        /// <param name="forceReload">Optional, has <see langword="false"/> as default value</param>
        /// <returns>Awaiting task</returns>
        protected override async Task UpdateBuyButtonAsync(bool forceReload = false)
        {
            // The episode list is refreshed after the base buy-button update, so episode rows
            // reflect the new permission state.
            await base.UpdateBuyButtonAsync(forceReload);

            UpdateSelectedGroup();

            // A null contentRights or a missing end date gives the default DateTime, and the asset
            // is then not ending soon.
            var availableToValue = contentRights?.AvailableTo.HasValue == true ? contentRights.AvailableTo.Value : default;
            var assetIsEndingSoon = contentRights?.AvailableTo.HasValue == true && availableToValue < ServerTime.Now.AddDays(30);

            if (assetIsEndingSoon)
            {
                // The year is shown only when the end date falls in a different year from the
                // server clock. In the same year, the device config may request a dot after the
                // month; otherwise the pattern "dd.MM HH:mm" is used.
                var dateFormat = "dd.MM HH:mm";

                if (availableToValue.Year != ServerTime.Now.Year)
                {
                    dateFormat = "dd.MM.yyyy HH:mm";
                }
                else if (deviceConfig.AddDotAfterMonth)
                {
                    dateFormat = "dd.MM. HH:mm";
                }

                // The description is a weekday name between spaces followed by the local-time date
                // in the chosen pattern. Note that the year comparison above uses the value before
                // conversion to local time.
                Model.CurrentAsset.AvailabilityDescription = $" {dayFormatService.GenerateNameOfWeekDay(contentRights.AvailableTo.Value)} ";
                Model.CurrentAsset.AvailabilityDescription += availableToValue.ToLocalTime().ToString(dateFormat);
            }

            Model.CurrentAsset.IsAvailabilityInfoVisible = assetIsEndingSoon;
        }

        /// <summary>
        /// Handles the update for Player Asset
        /// </summary>
        /// <param name="playAssetModel">Model for current or future asset</param>
        /// <returns>Awaiting Task</returns>
        private async Task OnPlayerAssetUpdated(IPlayAssetModel playAssetModel)
        {
            // The disposed check follows the 200 ms delay so that a disposal during the wait is
            // caught.
            await Task.Delay(200).ConfigureAwait(false);

            if (disposed)
            {
                return;
            }

            // Assert: Accessing Xamarin Forms UI elements always must be on main thread
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The check is repeated inside the dispatched action, because disposal can happen
                // before the main thread runs it.
                if (disposed)
                {
                    return;
                }

                try
                {
                    // NOTE: Reset Episode UI state
                    var episodes = Model?.CurrentAsset?.SelectedGroupEpisodes?.Where(x => x.IsWatched)?.ToArray();

                    // Every shown episode is first reset to a normal watch button, so that at most
                    // the newly playing episode ends up marked.
                    if (episodes != null)
                    {
                        foreach (var item in episodes)
                        {
                            item.IsWatched = false;
                            item.IsPlayButtonVisible = true;
                            item.PlayButtonType = PlayButtonType.watch;
                        }
                    }

                    // NOTE: Update Episode UI state
                    if (playAssetModel != null)
                    {
                        // NOTE: No need to replace entire episode list
                        var currentEpisode = Model?.CurrentAsset?.SelectedGroupEpisodes?.FirstOrDefault(x => x.Codename == playAssetModel.Codename);

                        // Only an episode present in the shown list is marked. The list is then
                        // rebuilt, and that rebuild derives each row's watched flag from the
                        // player's playback info.
                        if (currentEpisode != null)
                        {
                            currentEpisode.IsWatched = true;
                            currentEpisode.PlayButtonType = PlayButtonType.watching;
                            IsWatched = true;

                            // NOTE: Ways to refresh short episodes
                            if (Model.CurrentAsset.SelectedGroupEpisodes.Count == ShortListEpisodesCount)
                            {
                                ShowShortEpisodesList();
                            }
                            else
                            {
                                UpdateSelectedGroup();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteException("Something went wrong when updating Episodes", ex);
                }
            });
        }

        /// <summary>
        /// Creates the season filter with all available episodes
        /// </summary>
        /// <returns>Filter select model</returns>
        private FilterSelectModel CreateFilterSelectModel()
        {
            // Builds one option per episode group. The option whose group holds the episode to
            // play, or a group already flagged as selected, becomes the preselected season.
            var filterSelectModel = new FilterSelectModel
            {
                Title = stringsService.Format("sdk.chooseSeason"),
            };

            // NOTE: Fill map for use when episode is to be watched
            var episodeToGroupMap = new Dictionary<string, string>();

            // Episode ids must be unique across all groups, because Dictionary.Add throws on a
            // duplicate key.
            Model.CurrentAsset.EpisodeGroups?.ForEach(g =>
                g.Episodes?.ForEach(e =>
                    episodeToGroupMap.Add(e.Id, g.Title)));

            // Falls back to the first group's title when no episode to play is known or it belongs
            // to no group; the title is then matched against the options' group titles below.
            if (!episodeToGroupMap.TryGetValue(Model?.CurrentAsset?.EpisodeToPlay?.Id ?? string.Empty, out var episodeToPlayGroupTitle))
            {
                episodeToPlayGroupTitle = Model.CurrentAsset.EpisodeGroups?.FirstOrDefault()?.Title;
            }

            var filterOptions = Model.CurrentAsset.EpisodeGroups
                ?.Select((e, i) =>
                {
                    // Example: a season group with SeasonNumber 2 gives the season label followed
                    // by "2". A group that is not a season, spanning episodes 1 to 10, gives the
                    // no-season label followed by "1-10".
                    var title = e.IsSeason && e.SeasonNumber.HasValue
                        ? $"{stringsService.Format("sdk.seriesGroupSeason")} {e.SeasonNumber.Value}"
                        : $"{stringsService.Format("sdk.seriesGroupNoSeason")} {e.FirstEpisodeNumber}-{e.LastEpisodeNumber}";

                    return new FilterOptionModel()
                    {
                        Index = i,
                        Name = title,
                        IsSelected = e.IsSelected,
                        AdditionalData = e,
                    };
                })
                .ToList() ?? new List<FilterOptionModel>();

            // A group flagged IsSelected wins; otherwise the option whose group title equals the
            // episode-to-play group title is chosen.
            var selectedFilter = filterOptions
                .FirstOrDefault(f => f.IsSelected) ?? filterOptions.FirstOrDefault(f => (f.AdditionalData as EpisodeGroup)?.Title == episodeToPlayGroupTitle);

            // With no options, SelectedIndex is -1 and SelectedFilter is null, so
            // ShowShortEpisodesList and UpdateSelectedGroup return without setting episodes.
            filterSelectModel.SelectedIndex = selectedFilter?.Index ?? -1;
            filterSelectModel.SelectedFilter = selectedFilter;
            // The modal list names every entry with the season label and the group's SeasonNumber,
            // which is blank when that number is null. The title shown on the page comes from
            // SelectedFilter.Name, which uses the label built above.
            filterSelectModel.OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<FilterOptionModel>>(filterOptions.Select(f => new SelectOptionModel<FilterOptionModel>
            {
                Index = f.Index,
                Name = $"{stringsService.Format("sdk.seriesGroupSeason")} {(f.AdditionalData as EpisodeGroup)?.SeasonNumber}",
                IsSelected = f.IsSelected,
                Source = f,
            }));

            // The selector is shown only when there are at least two groups.
            Model.CurrentAsset.IsSeasonFilterVisible = filterSelectModel.OptionsList.Count > 1;

            return filterSelectModel;
        }

        /// <summary>
        /// Shows the group selection modal
        /// </summary>
        /// <returns>Awaiting Thread</returns>
        private async Task ShowGroupSelectionModalAsync()
        {
            // A single group leaves nothing to choose, so the method returns without opening the
            // modal.
            isBusy = true;

            if (FilterSelectModel.OptionsList.Count < 2)
            {
                isBusy = false;
                return;
            }

            await navigationService.NavigationModals.OpenModalAsync("FilterSelect", FilterSelectModel);

            IDisposable subscription = null;

            // The subscription is made after the modal opens. It lives until WhenOptionSelected
            // completes, and the completion handler then disposes it.
            subscription = FilterSelectModel.WhenOptionSelected.Subscribe(selectedFilter =>
            {
                // Choosing the season that is already selected changes nothing. Any other choice
                // updates the selection and rebuilds the episode list through UpdateSelectedGroup.
                if (FilterSelectModel.SelectedIndex == selectedFilter.Index)
                {
                    isBusy = false;
                    return;
                }

                FilterSelectModel.SelectedIndex = selectedFilter.Index;
                FilterSelectModel.SelectedFilter = selectedFilter;

                UpdateSelectedGroup();
            },
            () =>
            {
                if (subscription != null)
                {
                    subscription.Dispose();
                    subscription = null;
                }
            });

            // isBusy is cleared once the modal is open and the subscription exists, not when the
            // user picks a season.
            isBusy = false;
        }

        /// <summary>
        /// Shows the Highlighted Episode and the ones before and after it for the asset for the first time on page load
        /// </summary>
        private void ShowShortEpisodesList()
        {
            // The page title is set even when the selected filter carries no episode group.
            Model.CurrentAsset.SelectedGroupTitle = FilterSelectModel?.SelectedFilter?.Name;

            if (!(FilterSelectModel?.SelectedFilter?.AdditionalData is EpisodeGroup episodeGroup))
            {
                return;
            }

            // The group is found by the option's Index, which matches the group's position because
            // options are built in group order.
            var episodesInSeason = Model.CurrentAsset.EpisodeGroups?.ElementAtOrDefault(FilterSelectModel.SelectedFilter.Index)?.Episodes ?? new List<UserTileEpisode>();

            // A missing EpisodeToPlay finds no episode, so the window starts at the season's
            // beginning.
            var episodeToPlay = episodesInSeason.FirstOrDefault(x => x.Id == Model.CurrentAsset.EpisodeToPlay?.Id);
            // With no episode to play, IndexOf returns -1, and the loop below then yields at most
            // the season's first two episodes.
            var episodeToPlayIndex = episodesInSeason.IndexOf(episodeToPlay);
            var selectedEpisodes = new List<UserTileEpisode>();

            // The loop walks from two positions before the episode to two after it. Example:
            // episode at index 5 gives indices 3 to 7, and TakeLast keeps 5, 6 and 7. Example:
            // index 0 gives indices -2 to 2, which become 0, 1 and 2 after nulls are removed.
            for (var i = episodeToPlayIndex - ShortListEpisodesCount + 1; i < episodeToPlayIndex + ShortListEpisodesCount; i++)
            {
                selectedEpisodes.Add(episodesInSeason?.ElementAtOrDefault(i));
            }

            // ElementAtOrDefault returns null for indices outside the season, and those entries
            // are dropped here.
            selectedEpisodes.RemoveAll(e => e == null);

            // Keeping the last three means the window starts at the episode to play, unless the
            // season ends first. Example: in a season of 10 episodes, index 9 shows episodes 7, 8
            // and 9.
            SetSelectedGroupEpisodes(selectedEpisodes.TakeLast(ShortListEpisodesCount));

            // The show-more button appears only when the season has more episodes than the window
            // holds. Nothing here hides it again.
            if (episodesInSeason.Count > ShortListEpisodesCount)
            {
                Model.CurrentAsset.IsShowMoreEpisodesButtonVisible = true;
            }
        }

        /// <summary>
        /// Updates the Dropdown of the currently selected season
        /// </summary>
        private void UpdateSelectedGroup()
        {
            // Before the first load builds the filter, there is no season to show.
            if (FilterSelectModel == null)
            {
                return;
            }

            Model.CurrentAsset.SelectedGroupTitle = FilterSelectModel?.SelectedFilter?.Name;

            if (!(FilterSelectModel?.SelectedFilter?.AdditionalData is EpisodeGroup episodeGroup))
            {
                return;
            }

            // NOTE: Set Short episodes list
            if (Model.CurrentAsset.IsShowMoreEpisodesButtonVisible && Model.CurrentAsset?.SelectedGroupEpisodes?.Count > 0)
            {
                // NOTE: Do not set default episodes list for season
                SetSelectedGroupEpisodes(Model.CurrentAsset.SelectedGroupEpisodes.OfType<UserTileEpisode>());
            }
            else // NOTE: Set episodes list for season
            {
                // Without the short list (for example, after show-more hides its button), the
                // whole selected season is shown.
                var selectedEpisodes = Model.CurrentAsset.EpisodeGroups?.ElementAtOrDefault(FilterSelectModel.SelectedFilter.Index)?.Episodes;
                SetSelectedGroupEpisodes(selectedEpisodes);
            }
        }

        /// <summary>
        /// Loads the similar assets, the metadata and the trailer state of the current asset
        /// </summary>
        /// <param name="token">Cancellation token</param>
        /// <returns>Awaiting Task</returns>
        private async Task HandleAssetLoadAsync(CancellationToken token)
        {
            // Without a current asset, there is nothing to load.
            if (Model.CurrentAsset == null)
            {
                return;
            }

            // Throws if the page was left before loading started. OnAppearingAsync catches the
            // exception and ends without marking the page loaded.
            token.ThrowIfCancellationRequested();

            Model.AreSimilarAssetsEnabled = configurationContainer.Configuration.AreSimilarVodAssetsEnabled;

            if (Model.AreSimilarAssetsEnabled)
            {
                // The asset counts as a VOD tile when one of its collections has the codename
                // "vods"; this choice sets the similar-tile height and the kind of similar assets
                // loaded.
                var isVodTile = Model.CurrentAsset.Collections?.FirstOrDefault(x => x.Codename.Equals("vods")) != null;

                SetSimilarTilesSize(isVodTile);
                await FillSimilarAssetsAsync(isVodTile, "sdk.seeAlso");
            }

            AddMetadataAction?.Invoke();
            UpdateTrailerAvailabilityState();

            // The permission checks and the continue-watching lookup run side by side on the
            // thread pool. Both must finish before the metadata list is built.
            await Task.Run(async () =>
            {
                await Task.WhenAll(CheckVisibilityAsync(), UpdateContinueWatchingProgressAsync());
            }, token).ConfigureAwait(false);

            InitMetaDataList();
        }

        /// <summary>
        /// Updates whether the trailer of the current asset is available
        /// </summary>
        private void UpdateTrailerAvailabilityState()
        {
            // Guests may see trailers only when guest trailers are enabled. Even then, the asset
            // must contain a playable "trailer" media file.
            var canWatchTrailer = userManager.IsLoggedIn || configurationContainer.Configuration.AreTrailersForGuestUsersEnabled;

            Model.IsTrailerAvailable = canWatchTrailer && mediaFormatFinder.CheckIfMediaFileCanBePlayed(Model.CurrentAsset, "trailer");
            Model.CanPlayTrailer = Model.IsTrailerAvailable;
        }

        /// <summary>
        /// Sets up controller asset on current asset and description assets
        /// </summary>
        /// <param name="id">Asset id</param>
        /// <param name="type">Asset type</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>Awaiting Task</returns>
        private async Task SetupCurrentAssetAndDescriptionAsync(string id, string type, CancellationToken token)
        {
            // Both the id and the type are needed for the lookup; otherwise the current asset
            // stays unchanged.
            if (!string.IsNullOrWhiteSpace(id) && !string.IsNullOrWhiteSpace(type))
            {
                var asset = await GetCurrentAssetAsync(new TileIdTypePair(id, type, "series-asset"), token).ConfigureAwait(false);

                if (asset != null)
                {
                    // The fetched asset receives its episode groups from the series details, which
                    // must be loaded first for the season filter to have options.
                    asset.EpisodeGroups = SeriesDetails?.EpisodeGroups;

                    // The episode to play is taken from the groups by id, so it reflects that
                    // episode's entry in its group. If no group holds that id, the asset keeps its
                    // own EpisodeToPlay.
                    var episodeToPlayId = SeriesDetails?.EpisodeToPlay?.Id;
                    if (episodeToPlayId != null)
                    {
                        if (SeriesDetails?.EpisodeGroups != null)
                        {
                            var episodeToPlay = SeriesDetails.EpisodeGroups.SelectMany(s => s.Episodes).FirstOrDefault(e => e.Id == episodeToPlayId);
                            if (episodeToPlay != null)
                            {
                                asset.EpisodeToPlay = mapper.Map<UserTileEpisode, TalladexUserTileEpisodeModel>(episodeToPlay, true);
                            }
                        }
                    }

                    // Example: season 2, episode 5 yields the season label, a space and "2 ",
                    // followed by the episode label and "5". With only an episode number, the text
                    // holds just the episode part.
                    if (asset.EpisodeToPlay?.SeasonNumber != null)
                    {
                        asset.EpisodeToPlayDescription = $"{stringsService.Format("sdk.season")} {asset.EpisodeToPlay.SeasonNumber.Value} ";
                    }

                    if (asset.EpisodeToPlay?.EpisodeNumber != null)
                    {
                        asset.EpisodeToPlayDescription += $"{stringsService.Format("sdk.episode")} {asset.EpisodeToPlay.EpisodeNumber.Value}";
                    }

                    // The page model switches to the new asset only when the fetch returned one.
                    Model.CurrentAsset = asset;
                }
            }
        }

        /// <summary>
        /// Set up the permissions that the user has for the requested asset if the user is logged in
        /// </summary>
        /// <param name="assetModel"> Source data used to populate the <see cref="assetPermission"/> property</param>
        /// <returns>Awaiting Task</returns>
        private async Task SetAssetPermissionsAsync(TalladexAssetModel assetModel)
        {
            // A null asset or a null permission result leaves every flag unchanged.
            if (assetModel != null)
            {
                assetPermission = await permissionService.CheckUserPermissionAsync(assetModel).ConfigureAwait(false);

                if (assetPermission != null)
                {
                    assetModel.SetPermissions(assetPermission, userManager.IsLoggedIn);

                    var canPlayOnPlayer = true;

                    // The comparison with the playing asset runs on the main thread, because it
                    // resolves a service from the player scope.
                    if (playerManagerService.PlayerScopeIsLife)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            canPlayOnPlayer = CheckCanPlayOnPlayer(assetModel);
                        });
                    }

                    // The region error shows only when the asset is blocked in the region and the
                    // user could otherwise play: logged in, or a guest with guest play on a free
                    // series. A guest viewing a paid series never sees it.
                    Model.IsRegionErrorVisible = !assetPermission.IsAllowedInRegion && (userManager.IsLoggedIn || (configurationContainer.Configuration.CanGuestPlay && Model.CurrentAsset.IsFreeAccess));
                    // Playing needs every one of: no region error, an episode to play, the
                    // permission's CanPlay, the asset not already playing on the player, and auto
                    // play switched off.
                    Model.CanPlay = !Model.IsRegionErrorVisible
                                    && Model.CurrentAsset.EpisodeToPlay != null
                                    && assetPermission.CanPlay && canPlayOnPlayer
                                    && !AutoPlay;

                    // The package flag is left as it was for guests, so
                    // SetSeriesAvailabilityMessage shows its no-access text only to logged-in
                    // users.
                    if (userManager.IsLoggedIn)
                    {
                        Model.IsAllowedInPackage = assetPermission.IsAllowedInPackage;
                    }
                }
            }
        }

        /// <summary>
        /// Sets all the episodes for the Selected Group to be displayed
        /// </summary>
        /// <param name="userTileEpisodes">Episodes of the season</param>
        private void SetSelectedGroupEpisodes(IEnumerable<UserTileEpisode> userTileEpisodes)
        {
            // An empty or null input leaves the episodes already shown in place.
            if (userTileEpisodes == null || !userTileEpisodes.Any())
            {
                return;
            }

            var talladexUserEpisodes = new List<TalladexUserTileEpisodeModel>();
            var watchingEpisodeCodename = string.Empty;

            // The codename of the episode now playing marks that row as watched below.
            if (playerManagerService.PlayerScopeIsLife)
            {
                var playerInitializer = playerManagerService.Resolve<IPlayerInitializer>();

                watchingEpisodeCodename = playerInitializer.GetPlaybackInfo().Codename;
            }

            // Example: the play control is hidden and the episode to play has no playable stream,
            // so the flag is true and rows may still offer play buttons. When the episode to play
            // is missing, the flag is false.
            var canShowNextButtons = (!IsPlayButtonVisible && !(Model?.CurrentAsset?.EpisodeToPlay?.HasPlayableStream ?? true));

            foreach (var userTileEpisode in userTileEpisodes)
            {
                var talladexEpisode = mapper.Map<UserTileEpisode, TalladexUserTileEpisodeModel>(userTileEpisode, true);
                // Episodes published in the future, or whose end of publication has passed on the
                // server clock, are left out of the list.
                if (talladexEpisode.PublishDate > ServerTime.Now || (talladexEpisode.EndPublishDate.HasValue && talladexEpisode.EndPublishDate.Value < ServerTime.Now))
                {
                    continue;
                }

                var canWatch = true;
                // Episodes without region restrictions are always treated as allowed.
                if (talladexEpisode.IsRegionRestrictionEnabled)
                {
                    canWatch = regionManager.IsRegionAllowed(talladexEpisode.RegionRestrictions);
                }

                talladexEpisode.IsAllowedInRegion = canWatch;
                talladexEpisode.PlayEpisodeCommand = PlayEpisodeCommand;
                talladexEpisode.IsWatched = talladexEpisode.Codename == watchingEpisodeCodename;
                // A row shows its play button only if the page allows buttons (visible play
                // control, a watched episode, or the case above). The row's episode must also not
                // be playing now, must be allowed in the region and must have a stream.
                talladexEpisode.IsPlayButtonVisible = (IsPlayButtonVisible || IsWatched || canShowNextButtons) && !talladexEpisode.IsWatched && canWatch && talladexEpisode.HasPlayableStream;
                talladexEpisode.PlayButtonColor = CalculateEpisodePlayButtonColor(canWatch);
                talladexEpisode.PlayButtonType = EpgUtil.CalculatePlayButtonType(Model.CurrentAsset, Model.IsUserLogged);
                // The separator check compares against the last input episode, before the publish
                // filter removes any episodes.
                talladexEpisode.IsSeparatorVisible = userTileEpisode != userTileEpisodes.Last();

                talladexUserEpisodes.Add(talladexEpisode);
            }

            // The new collection is assigned on the main thread, because the UI binds to it.
            MainThread.BeginInvokeOnMainThread(() => Model.CurrentAsset.SelectedGroupEpisodes = new ThreadSafeObservableCollection<TalladexUserTileEpisodeModel>(talladexUserEpisodes));
        }

        /// <summary>
        /// Calculate the play button color for an episode
        /// </summary>
        /// <param name="isEpisodeAllowedInRegion">Episode is allowed in region</param>
        /// <returns>Designated play button color</returns>
        private Color CalculateEpisodePlayButtonColor(bool isEpisodeAllowedInRegion)
        {
            // Before any permission result exists, rows use the page play button color.
            if (Model.CurrentAsset == null || assetPermission == null)
            {
                return PlayButtonColor;
            }

            // A free series needs a logged-in user, or guest play enabled, plus the episode being
            // allowed in the region. Any other series needs package access plus the region.
            if (Model.CurrentAsset.IsFreeAccess)
            {
                var isAllowedToPlay = (userManager.IsLoggedIn || configurationContainer.Configuration.CanGuestPlay) && isEpisodeAllowedInRegion;
                if (!isAllowedToPlay)
                {
                    return (Color)Application.Current.Resources["ColorOverlayContrastDisabled"];
                }

                return (Color)Application.Current.Resources["ColorSecondary"];
            }

            if (!(assetPermission.IsAllowedInPackage && isEpisodeAllowedInRegion))
            {
                return (Color)Application.Current.Resources["ColorOverlayContrastDisabled"];
            }

            return (Color)Application.Current.Resources["ColorSecondary"];
        }

        /// <summary>
        /// Define the controller behavior when player is closed
        /// </summary>
        protected override async void SetupControllerOnPlayerClose()
        {
            // After playback ends, the details and the asset are fetched again, and the season
            // filter and short list are rebuilt, so watching progress and the episode to play are
            // current.
            base.SetupControllerOnPlayerClose();

            if (Model.CurrentAsset == null)
            {
                return;
            }

            // This fetch runs outside the try block, so only the loading steps below log and
            // absorb cancellation.
            var seriesDetails = await tilesApiConnector.GetSeriesDetailsAsync(Model.CurrentAsset.Id);
            SeriesDetails = seriesDetails;

            try
            {
                await SetupCurrentAssetAndDescriptionAsync(Model.CurrentAsset.Id, Model.CurrentAsset.Type, OnBackCancellationToken);
                await HandleAssetLoadAsync(OnBackCancellationToken);
            }
            catch (OperationCanceledException)
            {
                Logger.WriteLine("Load episode was cancelled");
            }

            // These steps run even after a cancelled load, using whatever asset the model holds.
            FilterSelectModel = CreateFilterSelectModel();
            ShowShortEpisodesList();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls do nothing. The flag is set before teardown, so callbacks that run
            // during the teardown already see the controller as disposed.
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                // Removes the subscriptions made in the constructor only when disposing managed
                // state, and then lets the base class dispose its own resources.
                playerAssetUpdateSubscription.Dispose();
                MessagingCenter.Unsubscribe<AssetPlayControl>(this, "PlayButtonColorChangedMessage");
                MessagingCenter.Unsubscribe<IGeolocationOperationsUpdater>(this, "GeolocationOperationChangeMessage");
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates asset page after the geolocation operations have changed
        /// </summary>
        /// <returns>Awaiting Task</returns>
        private async Task GeolocationOperationsChangedAsync()
        {
            // Reruns the permission and visibility update with the new geolocation state.
            await UpdateDataAsync();
        }

        /// <summary>
        /// Sets the size of the Similar Assets Tiles
        /// </summary>
        /// <param name="isVodTile">Check for vod tile</param>
        private void SetSimilarTilesSize(bool isVodTile)
        {
            // On iOS, VOD tiles are 280 high and other similar tiles 182. Other platforms keep
            // their default height.
            Model.AssetSimilarTileWidth = double.Parse(Application.Current.Resources["MediumPosterTileWidth"].ToString());

            if (Device.RuntimePlatform == Device.iOS)
            {
                Model.AssetSimilarTileHeight = isVodTile ? 280 : 182;
            }
        }

        /// <summary>
        /// Sets up info about series availability
        /// </summary>
        private void SetSeriesAvailabilityMessage()
        {
            var assetMessage = string.Empty;

            // Messages take priority in order: geofencing first, then region, then package.
            // Geofencing applies when the feature is enabled and the "Watch" operation is not
            // granted; a missing "Watch" key reads as false and also shows the geofencing text.
            if (configurationContainer.Configuration.IsGeoProductRestrictionsEnabled && configurationContainer.Configuration.GeolocalizationOperations != null && !configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault("Watch"))
            {
                assetMessage = stringsService.Format("sdk.geofencingAssetText");
            }
            else if (Model.IsRegionErrorVisible)
            {
                assetMessage = stringsService.Format("sdk.localizationRestrictionDetails");
            }
            else if (!Model.IsAllowedInPackage && userManager.IsLoggedIn)
            {
                assetMessage = stringsService.Format("sdk.noAccess");
            }
            
            // An empty message hides the message area.
            Model.AssetMessage = assetMessage;
            Model.IsAssetMessageVisible = !string.IsNullOrEmpty(Model.AssetMessage);
        }

        /// <summary>
        /// Updates the watching progress for Continue Contents
        /// </summary>
        /// <returns>Awaiting Task</returns>
        private async Task UpdateContinueWatchingProgressAsync()
        {
            await Task.Run(async () =>
            {
                // Gathers the series, its similar assets, the episode to play and the shown
                // episodes into one continue-watching request.
                var tilesToUpdate = new List<IBaseTileModel>();

                if (Model.CurrentAsset != null)
                {
                    tilesToUpdate.Add(Model.CurrentAsset);
                }

                if (Model.CurrentAsset?.SimilarAssets != null)
                {
                    tilesToUpdate.AddRange(Model.CurrentAsset.SimilarAssets);
                }

                if (Model.CurrentAsset?.EpisodeToPlay != null)
                {
                    tilesToUpdate.Add(Model.CurrentAsset.EpisodeToPlay);
                }

                if (Model.CurrentAsset?.SelectedGroupEpisodes?.Any() == true)
                {
                    tilesToUpdate.AddRange(Model.CurrentAsset.SelectedGroupEpisodes);
                }

                // The tiles are matched to continue-watching results by OriginEntityId.
                var assetOriginEntityIds = tilesToUpdate.Select(t => t.OriginEntityId);
                var continueContentResults = await continueContentsManager.GetContinueContentsAsync(assetOriginEntityIds).ConfigureAwait(false);

                // Progress is applied on the main thread, because the tiles are bound to the UI.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    continueContentsManager.UpdateWatchingProgress(tilesToUpdate, continueContentResults);
                });
            }, OnBackCancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Method for playing the Trailer
        /// </summary>
        /// <returns>Awaiting task</returns>
        private async Task WatchTrailerActionAsync()
        {
            // Nothing happens without a model, and a sleeping app returns after the scroll and
            // before playback.
            if (Model == null)
            {
                return;
            }

            if (ScrollToTopAsync != null)
            {
                await ScrollToTopAsync().ConfigureAwait(false);
            }

            if (StateManager.IsSleeping)
            {
                return;
            }

            // Auto play and the trailer button are turned off before playback starts, so a
            // repeated tap cannot start a second trailer.
            AutoPlay = false;
            Model.CanPlayTrailer = false;
            await CheckVisibilityAsync();

            // Copies the freshly computed CanPlay onto the asset before the player is checked.
            Model.CurrentAsset.CanWatchAsset = Model.CanPlay;

            await CheckIsPlayerActiveAsync();

            // The trailer always starts from the beginning, whatever the series' watching position
            // is.
            Model.CurrentAsset.StartPosition = 0;

            var playMediaFileService = playerManagerService.Resolve<IPlayMediaFileService>();
            await playMediaFileService.PlayMediaFileAsync(Model.CurrentAsset, Model.CurrentAsset, "trailer");
        }
        #endregion
    }
}
