/*
 * Drives the detail screen for one video-on-demand asset. SetParameter stores the asset id and
 * flags from navigation, and the first OnAppearingAsync loads the asset through
 * HandleAssetLoadAsync. That load fills similar titles, then checks permissions, watch progress,
 * favorite and starred state together on the thread pool. Later appearances turn auto-play off and
 * only refresh permissions and casting. Playback of the asset, its trailer or a neighbouring
 * episode goes through services resolved from the player manager. Button labels follow
 * MessagingCenter messages subscribed in the constructor and dropped in Dispose, and the disposed
 * flag stops the later refresh steps.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Extends the shared asset controller with VOD-only behaviour: trailer playback, favorite and
    /// starred toggles, stepping between episodes, and an availability end date next to the buy
    /// button.
    /// </summary>
    public class VodAssetController : BaseAssetController, IAssetController, INavigationParameter, IAppearingAsync
    {
        /// <summary>
        /// Queried only for logged-in users, to read the asset's favorite flag by codename.
        /// </summary>
        private readonly IFavoritesContentManager favoritesContentManager;
        /// <summary>
        /// Tells whether the current asset carries a trailer file that can be played.
        /// </summary>
        private readonly IMediaFormatFinder mediaFormatFinder;
        /// <summary>
        /// Queried only for logged-in users, to read the starred flag by origin entity id.
        /// </summary>
        private readonly IStarredContentManager starredContentManager;
        /// <summary>
        /// Set once by Dispose. OnAppearingAsync checks it before its post-load steps, and
        /// UpdateDataAsync checks it before refreshing.
        /// </summary>
        private bool disposed;
        private string toggleFavoriteVodControlText;
        private string toggleStarredControlText;
        /// <summary>
        /// Created in SetCommands and exposed through WatchTrailerCommand.
        /// </summary>
        private ICommand watchTrailerCommand;

        /// <summary>
        /// Keeps only three of its dependencies in its own fields and hands the rest to the base
        /// constructor.
        /// </summary>
        public VodAssetController(IAppDataContainer<CalleLinAppData> appDataContainer, IChromecastService chromecastService,
            IDevicePlatform devicePlatform, IPlayerEventFactory playerEventFactory, IRegionManager regionManager, IPlayerManagerServiceXf playerManagerService,
            INavigationService navigationService, IRestrictedContentPermissionService restrictedContentPermissionService, IUserManager userManager,
            IPinDialogService pinDialogService, IPermissionService permissionService, IProductExpirationTimeService productExpirationTimeService,
            IAccountViewsService accountViewsService, IStringsService stringsService, IToastService toastService,
            ITileModelFactory tileModelFactory, IPageCacheProvider pageCacheProvider, PlayerConfig playerConfig,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, IChromecastModelUpdater chromecastModelUpdater,
            IDayFormatService dayFormatService, ISimilarAssetsService similarAssetsService, IContinueContentsManager continueContentsManager,
            ICurrencyFormatter currencyFormatter, ISettingsManager settingsManager, IUserTransactionsService userTransactionsService,
            IContextMenuService contextMenuService, ILifetimeScope scope, IMapper mapper, IPaymentMessageHandler paymentMessageHandler,
            IFavoritesContentManager favoritesContentManager, IMediaFormatFinder mediaFormatFinder, IStarredContentManager starredContentManager,
            IDeviceConfig deviceConfig, IProductBuyDescriptionService productDescriptionService,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler, IAvailabilityDescriptionService availabilityDescriptionService)
            : base(appDataContainer, chromecastService, playerEventFactory, playerManagerService, navigationService, restrictedContentPermissionService,
                  userManager, pinDialogService, permissionService, productExpirationTimeService, accountViewsService, stringsService,
                  toastService, tileModelFactory, pageCacheProvider, playerConfig, configurationContainer, chromecastModelUpdater, dayFormatService,
                  similarAssetsService, continueContentsManager, devicePlatform, currencyFormatter, settingsManager, userTransactionsService,
                  contextMenuService, scope, mapper, paymentMessageHandler, regionManager, deviceConfig, productDescriptionService,
                  paymentServiceNameHandler, availabilityDescriptionService)
        {
            this.favoritesContentManager = favoritesContentManager;
            this.mediaFormatFinder = mediaFormatFinder;
            this.starredContentManager = starredContentManager;

            // The width comes from the app resource dictionary as text, so a value that does not
            // parse as a number throws here, e.g. "140" becomes 140.0.
            Model.AssetSimilarTileWidth = double.Parse(Application.Current.Resources["MediumPosterTileWidth"].ToString());
            // iOS NC needs fixed height
            if (Device.RuntimePlatform == Device.iOS)
            {
                // This is the height for a tile in the "vods" collection; SetSimilarTilesSize may
                // lower it to 182 once the asset is loaded.
                Model.AssetSimilarTileHeight = 280; // medium tile + label + lock area
            }

            // Subscribe to toogle favorite vod command
            MessagingCenter.Subscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(this, "ToggleFavoriteVod", ((sender, arg) =>
            {
                // The message already carries the new flag, so the label flips without another
                // call to the favorites manager. The key must match the one used in Dispose.
                SetToggleFavoriteVodControlText(arg.IsFavorite);
            }));

            // Subscribe to toogle starred command
            MessagingCenter.Subscribe<ToggleStarredCommand, AssetModel>(this, "ToggleStarred", ((sender, arg) =>
            {
                // Same pattern as the favorite subscription, keyed on the starred flag of the sent
                // asset model.
                SetToggleStarredControlText(arg.IsStarred);
            }));
        }

        public string ToggleFavoriteVodControlText
        {
            get
            {
                return toggleFavoriteVodControlText;
            }
            private set
            {
                // Skipping equal values keeps PropertyChanged quiet when a refresh yields the same
                // label.
                if (string.Equals(toggleFavoriteVodControlText, value))
                {
                    return;
                }

                toggleFavoriteVodControlText = value;
                OnPropertyChanged(nameof(ToggleFavoriteVodControlText));
            }
        }

        public string ToggleStarredControlText
        {
            get
            {
                return toggleStarredControlText;
            }
            private set
            {
                if (string.Equals(toggleStarredControlText, value))
                {
                    return;
                }

                toggleStarredControlText = value;
                OnPropertyChanged(nameof(ToggleStarredControlText));
            }
        }

        /// <summary>
        /// The first call loads the whole asset, and later calls only refresh it. In both cases,
        /// once loaded and not disposed, it settles the play state, casting, auto-play, Chromecast
        /// updates and geolocation operations.
        /// </summary>
        public async Task OnAppearingAsync()
        {
            if (!IsLoaded)
            {
                try
                {
                    // Id and type come from SetParameter, so that must run first. Because of
                    // ConfigureAwait(false), the rest of the method may continue off the UI
                    // thread.
                    var asset = await GetCurrentAssetAsync(new TileIdTypePair(Model.CurrentAsset.Id, Model.CurrentAsset.Type, CalleLinConstants.MobileKind.VodAsset), OnBackCancellationToken).ConfigureAwait(false);

                    // A null asset leaves IsLoaded false, so the post-load block below is skipped
                    // and the next appearance tries the full load again.
                    if (asset != null)
                    {
                        await HandleAssetLoadAsync(asset, OnBackCancellationToken).ConfigureAwait(false);

                        IsLoaded = true;
                    }
                }
                catch (OperationCanceledException)
                {
                    // Leaving the screen cancels OnBackCancellationToken. That cancellation is
                    // only logged, and IsLoaded stays false.
                    Logger.WriteLine("Load asset data was cancelled");
                }
                finally
                {
                    // Runs after success, a null asset or cancellation, and also before any other
                    // exception leaves the method.
                    FinishDataLoad();
                }
            }
            else
            {
                // Coming back to the screen must not start playback again by itself.
                AutoPlay = false;

                // The login state may have changed while another page was shown, and the refresh
                // below depends on it.
                Model.IsUserLogged = userManager.IsLoggedIn;

                await UpdateDataAsync().ConfigureAwait(false);
            }


            if (!disposed && IsLoaded)
            {
                // While the player is open in its window mode and nothing is casting, CanPlay
                // becomes false, so the play button is off until the player leaves Window state.
                if (Model.CanPlay && playerManagerService.PlayerScopeIsLife && !chromecastService.IsConnected)
                {
                    var playerLayerContainer = playerManagerService.Resolve<IPlayerLayerContainer>();
                    Model.CanPlay = playerLayerContainer.CurrentPlayerState != BelberelPlayerMode.Window;
                }

                CheckIsCasting();

                AutoPlayAsset();

                chromecastModelUpdater.StartUpdating();

                // This base field may be null, and then the geolocation step is skipped.
                if (geolocationOperationsUpdater != null)
                {
                    await geolocationOperationsUpdater.UpdateGeolocalizationOperationsAsync();
                }
            }
        }

        /// <summary>
        /// Any other parameter type is ignored. Both checks run independently, so a value of a type
        /// matching both is applied twice over.
        /// </summary>
        public void SetParameter(object parameter)
        {
            if (parameter is BelberelNavigationModel param)
            {
                NavigationParameter = param;

                Model.CurrentAsset.Id = NavigationParameter.Id;
                Model.CurrentAsset.Type = CalleLinConstants.OriginType.Vod;
                Model.CurrentAsset.MobileKind = CalleLinConstants.MobileKind.VodAsset;

                AutoPlay = NavigationParameter.AutoPlay;
                // The pin dialog is wanted unless the caller reports the pin as already handled.
                Model.ShouldShowPinDialog = !NavigationParameter.IsPinHandled;
            }

            if (parameter is BuyAssetNavigationModel buyParam)
            {
                Model.PromoCodeDetails = buyParam.PromoCodeInfo.PromoCodeDetails;
                Model.PromoCode = buyParam.PromoCodeInfo.PromoCode;
            }
        }

        public ICommand WatchTrailerCommand
        {
            get
            {
                return watchTrailerCommand;
            }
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

        protected override void SetCommands()
        {
            base.SetCommands();

            // The command starts the async action without waiting for it.
            WatchTrailerCommand = new Command(async () => await WatchTrailerActionAsync());
        }

        /// <summary>
        /// When the cast device reports no media codename, the result is false without any
        /// comparison. Otherwise it is true only for equal codenames, e.g. "abc" against "abc".
        /// </summary>
        protected override bool IsCurrentAssetCasting()
        {
            if (Model.CurrentAsset == null || string.IsNullOrWhiteSpace(chromecastService.CurrentMediaCodename))
            {
                return false;
            }

            return chromecastService.CurrentMediaCodename == Model.CurrentAsset.Codename;
        }

        /// <summary>
        /// Without a codename nothing is checked. A null permission leaves every model flag as it
        /// was.
        /// </summary>
        protected override async Task CheckVisibilityAsync()
        {
            if (string.IsNullOrEmpty(Model.CurrentAsset.Codename))
            {
                return;
            }

            var permission = await permissionService.CheckUserPermissionAsync(Model.CurrentAsset);
            if (permission == null)
            {
                return;
            }

            Model.CurrentAsset.SetPermissions(permission, userManager.IsLoggedIn);

            // all restriction has to be set also for nonLoggedUsers cause of events (login/signin)
            Model.IsRegionErrorVisible = !permission.IsAllowedInRegion && permission.HasPlayableStream
                                        && (userManager.IsLoggedIn || configurationContainer.Configuration.CanGuestPlay && Model.CurrentAsset.IsFreeAccess);
            // The region error needs a forbidden region with a playable stream, for a logged-in
            // user or a guest allowed to play a free asset; a guest with CanGuestPlay off never
            // sees it. CanPlay also needs the permission, the player check and AutoPlay false, so
            // a pending auto-play keeps CanPlay false.
            Model.CanPlay = !Model.IsRegionErrorVisible && permission.CanPlay && CheckCanPlayOnPlayer() && !AutoPlay;

            // Visibility only for logged users
            if (!Model.CurrentAsset.IsPpv && userManager.IsLoggedIn)
            {
                // For pay-per-view assets or guests, IsAllowedInPackage keeps its earlier value,
                // and SetVodAvailabilityMessage reads that value.
                Model.IsAllowedInPackage = permission.IsAllowedInPackage;
            }

            await UpdateBuyButtonAsync();
            // Must follow the flag updates above, because the message is picked from
            // IsAllowedInPackage and IsRegionErrorVisible.
            SetVodAvailabilityMessage();

            await similarAssetsService.UpdateAssetsVisibilityAsync(Model.CurrentAsset.SimilarAssets);
        }

        /// <summary>
        /// Does nothing unless the player scope is alive, since the play service is resolved from
        /// that scope.
        /// </summary>
        protected override async Task SetupAssetForPlayAsync()
        {
            if (playerManagerService.PlayerScopeIsLife)
            {
                var playAssetService = playerManagerService.Resolve<IPlayAssetService>();

                SetupControllerOnPlayerStart();

                if (ScrollToTopAsync != null)
                {
                    await ScrollToTopAsync();
                }

                await playAssetService.PlayAssetAsync(Model.CurrentAsset);
            }
        }

        /// <summary>
        /// While the player scope is alive, permissions are not checked again; only the casting
        /// state is refreshed.
        /// </summary>
        protected override async Task UpdateDataAsync()
        {
            if (disposed)
            {
                return;
            }

            if (!playerManagerService.PlayerScopeIsLife)
            {
                // The token stops this only if it is cancelled before the work starts on the
                // thread pool.
                await Task.Run(async () =>
               {
                   await CheckVisibilityAsync();
               }, OnBackCancellationToken);
            }

            CheckIsCasting();
        }

        /// <summary>
        /// The end date is the earlier of the rights end and the publish end, or the publish end
        /// alone when no rights date exists. If rights end in 10 days and publishing in 4, the
        /// 4-day date is used, and with ShowingAvailabilityDateDays at 7 the info is shown.
        /// </summary>
        protected override async Task UpdateBuyButtonAsync(bool forceReload = false)
        {
            await base.UpdateBuyButtonAsync(forceReload);
            // contentRights is a base field, and a null value gives no rights date.
            var endDate = contentRights?.AvailableTo;

            // Set earliest by rights or by vod content
            if (endDate.HasValue && Model.CurrentAsset.EndPublishDate.HasValue &&
                Model.CurrentAsset.EndPublishDate.Value < endDate.Value)
            {
                endDate = Model.CurrentAsset.EndPublishDate.Value;
            }

            if (!endDate.HasValue)
            {
                endDate = Model.CurrentAsset.EndPublishDate;
            }

            var showingAvailabilityDateDays = configurationContainer.Configuration.ShowingAvailabilityDateDays;
            // The comparison uses server time, so a date already in the past also counts as inside
            // the window.
            var shouldShowAvailabilityInfo = endDate.HasValue && endDate.Value < ServerTime.Now.AddDays(showingAvailabilityDateDays);
            if (shouldShowAvailabilityInfo)
            {
                var format = "dd.MM HH:mm";
                // The year is added only when the end date falls in another year than the server's
                // current one; otherwise the device setting may add a dot after the month.
                if (endDate.Value.Year != ServerTime.Now.Year)
                {
                    format = "dd.MM.yyyy HH:mm";
                }
                else if (deviceConfig.AddDotAfterMonth)
                {
                    format = "dd.MM. HH:mm";
                }

                // The weekday text is padded with spaces, and the local time of the end date is
                // appended after it.
                Model.CurrentAsset.AvailabilityDescription = $" {dayFormatService.GenerateNameOfWeekDay(endDate.Value, 0, true, false, true)} ";
                Model.CurrentAsset.AvailabilityDescription += endDate.Value.ToLocalTime().ToString(format);
            }

            // Set on every call, so the info is hidden when the date leaves the window. The old
            // description text is left in place.
            Model.CurrentAsset.IsAvailabilityInfoVisible = shouldShowAvailabilityInfo;
        }

        /// <summary>
        /// With no episode given, it falls back to the current asset's next episode when the asset
        /// is an episode model, and does nothing when neither exists.
        /// </summary>
        public override async Task PlayNextAssetAsync(TalladexUserTileEpisodeModel nextEpisode)
        {
            if (nextEpisode == null)
            {
                nextEpisode = (Model.CurrentAsset as IEpisodeModel)?.NextEpisode;
            }

            Logger.WriteLine($"Play Next asset: {nextEpisode?.OriginEntityId}");
            if (nextEpisode == null) return;

            await SetupEpisodeToPlayAsync(nextEpisode);
        }

        /// <summary>
        /// Same fallback as PlayNextAssetAsync, using the previous episode and without logging.
        /// </summary>
        public override async Task PlayPreviousAssetAsync(TalladexUserTileEpisodeModel previousEpisode)
        {
            if (previousEpisode == null)
            {
                previousEpisode = (Model.CurrentAsset as IEpisodeModel)?.PreviousEpisode;
            }

            if (previousEpisode == null) return;

            await SetupEpisodeToPlayAsync(previousEpisode);
        }

        /// <summary>
        /// Next and Previous asset logic
        /// </summary>
        /// <param name="episode">Episode instance</param>
        /// <returns></returns>
        private async Task SetupEpisodeToPlayAsync(TalladexUserTileEpisodeModel episode)
        {
            // PlayActionAsync runs whether or not the load returned an asset. Only cancellation is
            // caught; other exceptions reach the caller, and IsLoaded is not touched.
            if (episode == null)
            {
                return;
            }

            try
            {
                var asset = await GetCurrentAssetAsync(
                    new TileIdTypePair(episode.Id, episode.Type, CalleLinConstants.MobileKind.VodAsset),
                    OnBackCancellationToken).ConfigureAwait(false);
                if (asset != null)
                {
                    await HandleAssetLoadAsync(asset, OnBackCancellationToken).ConfigureAwait(false);
                }

                await PlayActionAsync().ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Logger.WriteLine("Load asset data was cancelled");
            }
        }

        /// <summary>
        /// Fill similar Assets section
        /// </summary>
        protected virtual async Task FillSimilarAssetsInternalAsync(bool isInVodsCollection)
        {
            // Virtual, so a derived controller can change how similar assets are filled.
            await FillSimilarAssetsAsync(isInVodsCollection);
        }

        private async Task HandleAssetLoadAsync(TalladexAssetModel currentAsset, CancellationToken token)
        {
            // Assigned first because every later step reads Model.CurrentAsset. A cancellation
            // right after this leaves the new asset in place with nothing else updated.
            Model.CurrentAsset = currentAsset;
            token.ThrowIfCancellationRequested();
            Model.AreSimilarAssetsEnabled = configurationContainer.Configuration.AreSimilarVodAssetsEnabled;
            if (Model.AreSimilarAssetsEnabled)
            {
                // Membership in the collection with codename "vods" picks the tile height. Null
                // collections count as not a member.
                var isInVodsCollection = Model.CurrentAsset.Collections?.FirstOrDefault(x => x.Codename.Equals("vods")) != null;
                SetSimilarTilesSize(isInVodsCollection);
                // Similar assets are filled before the parallel checks, so the progress update and
                // visibility check below include them.
                await FillSimilarAssetsInternalAsync(isInVodsCollection);
            }

            AddMetadataAction?.Invoke();
            UpdateTrailerAvailabilityState();
            // The four checks run at the same time on the thread pool and write the model from
            // background threads. The token only stops them before they start.
            await Task.Run(async () => {
                await Task.WhenAll(
                    CheckVisibilityAsync(),
                    UpdateContinueWatchingProgressAsync(token),
                    CheckIsFavoriteAsync(),
                    CheckIsStarredAsync()
                );
            }, token);

            // Runs after all checks have finished, so it sees their results.
            InitMetaDataList();
        }

        private async Task CheckIsFavoriteAsync()
        {
            // A guest gets false without any call to the favorites manager.
            var isFavorite = userManager.IsLoggedIn && await favoritesContentManager.IsFavoriteAssetAsync(Model.CurrentAsset.Codename);
            Model.CurrentAsset.IsFavorite = isFavorite;
            SetToggleFavoriteVodControlText(isFavorite);
        }

        private async Task CheckIsStarredAsync()
        {
            var isStarred = userManager.IsLoggedIn && await starredContentManager.IsStarredAssetAsync(Model.CurrentAsset.OriginEntityId);
            Model.CurrentAsset.IsStarred = isStarred;
            SetToggleStarredControlText(isStarred);
        }

        private void UpdateTrailerAvailabilityState()
        {
            // Needs a logged-in user or guest trailers enabled, plus a playable trailer file.
            // CanPlayTrailer mirrors this result until a trailer is started.
            var canUseTrailerFile = userManager.IsLoggedIn || configurationContainer.Configuration.AreTrailersForGuestUsersEnabled;
            Model.IsTrailerAvailable = canUseTrailerFile && mediaFormatFinder.CheckIfMediaFileCanBePlayed(Model.CurrentAsset, CalleLinConstants.MediaFileTypes.Trailer);
            Model.CanPlayTrailer = Model.IsTrailerAvailable;
        }

        private async Task WatchTrailerActionAsync()
        {
            if (Model == null)
            {
                return;
            }

            if (ScrollToTopAsync != null)
            {
                await ScrollToTopAsync();
            }

            // The scroll still happens first, but a sleeping app starts no trailer.
            if (StateManager.IsSleeping)
            {
                return;
            }

            // Cleared before CheckVisibilityAsync, which would otherwise keep CanPlay false.
            AutoPlay = false;

            Model.CanPlayTrailer = false;

            await CheckVisibilityAsync();
            // Copies the freshly computed CanPlay onto the asset before the player is checked.
            Model.CurrentAsset.CanWatchAsset = Model.CanPlay;

            await CheckIsPlayerActiveAsync();

            // Resets the start position on the shared asset model itself, so the trailer starts
            // from the beginning.
            Model.CurrentAsset.StartPosition = 0;
            await playerManagerService.Resolve<IPlayMediaFileService>()
                .PlayMediaFileAsync(Model.CurrentAsset, Model.CurrentAsset,
                    CalleLinConstants.MediaFileTypes.Trailer);
        }

        /// <summary>
        /// Sets view model (after permission check) related to vod condition
        /// </summary>
        private void SetVodAvailabilityMessage()
        {
            // Only the first matching case sets the text, in this order: geofence, missing package
            // for a logged-in user, then region. An empty message hides the banner.
            var message = string.Empty;
            // Applies only when the configuration has geolocation operations and their Watch entry
            // gives false.
            if (configurationContainer.Configuration.GeolocalizationOperations != null &&
                !configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault(
                    CalleLinConstants.GeolocalizationOperations.Watch))
            {
                message = stringsService.Format(StringKeys.GeofencingAssetText);
            }
            else if (!Model.IsAllowedInPackage && userManager.IsLoggedIn)
            {
                message = stringsService.Format(StringKeys.NoAccess);
            }
            else if (Model.IsRegionErrorVisible)
            {
                message = stringsService.Format(StringKeys.LocalizationRestrictionVod);
            }

            Model.AssetMessage = message;
            Model.IsAssetMessageVisible = !string.IsNullOrEmpty(Model.AssetMessage);
        }

        private async Task UpdateContinueWatchingProgressAsync(CancellationToken cancellationToken)
        {
            await Task.Run(async () =>
            {
                // Holds the current asset and its similar assets. It may be empty, and it is still
                // passed to the manager.
                var itemsToCheck = new List<IBaseTileModel>();
                if (Model.CurrentAsset != null)
                {
                    itemsToCheck.Add(Model.CurrentAsset);
                }

                if (Model.CurrentAsset?.SimilarAssets != null)
                {
                    itemsToCheck.AddRange(Model.CurrentAsset.SimilarAssets);
                }

                await continueContentsManager.GetAndUpdateWatchingProgressAsync(itemsToCheck);
            }, cancellationToken);
        }

        /// <summary>
        /// The base cleanup runs first. Being async void, the caller does not wait for the progress
        /// refresh, and cancellation when leaving the screen is ignored.
        /// </summary>
        protected override async void SetupControllerOnPlayerClose()
        {
            base.SetupControllerOnPlayerClose();
            try
            {
                await UpdateContinueWatchingProgressAsync(OnBackCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void SetToggleFavoriteVodControlText(bool isFavorite)
        {
            // A favorite asset shows the remove text; otherwise the add text is shown.
            ToggleFavoriteVodControlText = isFavorite ? stringsService.Format(StringKeys.RemoveVodFromFavourites) : stringsService.Format(StringKeys.AddVodToFavourites);
        }

        private void SetToggleStarredControlText(bool isStarred)
        {
            ToggleStarredControlText = isStarred ? stringsService.Format(StringKeys.PersonalRatingLiked) : stringsService.Format(StringKeys.PersonalRatingLikeIt);
        }

        /// <summary>
        /// Repeated calls return at once. Messages are unsubscribed only when disposing managed
        /// state, using the same keys as the constructor.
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
                MessagingCenter.Unsubscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(this, "ToggleFavoriteVod");
                MessagingCenter.Unsubscribe<ToggleStarredCommand, AssetModel>(this, "ToggleStarred");
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Width is re-read the same way as in the constructor. On iOS the height is 280 for a
        /// "vods" tile and 182 otherwise, and other platforms keep their height.
        /// </summary>
        private void SetSimilarTilesSize(bool isVodTile)
        {
            Model.AssetSimilarTileWidth = double.Parse(Application.Current.Resources["MediumPosterTileWidth"].ToString());
            // iOS NC needs fixed height
            if (Device.RuntimePlatform == Device.iOS)
            {
                Model.AssetSimilarTileHeight = isVodTile ? 280 : 182; // medium tile + label + lock area
            }
        }
    }
}
