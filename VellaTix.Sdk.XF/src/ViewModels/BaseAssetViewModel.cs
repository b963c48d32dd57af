using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Belberel.Social.Abstractions.Services;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
    /// <summary>
    /// The asset page's common part (programme, VOD, series): which asset it shows (set by the
    /// navigation parameter), loading it into live data, the page flags the model carries
    /// (poster, share, toggles, trailer, buy button, availability texts), the recommended row,
    /// and the play flow: sign-in for guests who may not play, the PIN for restricted content,
    /// opening the player scope and starting the asset in it. Derived view models add what is
    /// particular to their asset type through the virtual members.
    /// </summary>
    public abstract partial class BaseAssetViewModel : BaseController<AssetPageModel>, IAssetController, INavigationParameter, IAppearingAsync, IBuyController
    {
        private const string RecommendedToplistSettingKey = "VellaTix.Tiles.RecommendedToplistCodename";

        protected readonly IAlertService alertService;
        protected readonly AppSettings appSettings;
        protected readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        protected readonly IChromecastService chromecastService;
        protected readonly IPlayerEventFactory playerEventFactory;
        protected readonly IPlayerManagerServiceXf playerManagerService;
        protected readonly INavigationService navigationService;
        protected readonly IRestrictedContentPermissionService restrictedContentPermissionService;
        protected readonly IUserManager userManager;
        protected readonly IPinDialogService pinDialogService;
        protected readonly IProductExpirationTimeService productExpirationTimeService;
        protected readonly IAccountViewsService accountViewsService;
        protected readonly IStringsService stringsService;
        protected readonly IToastService toastService;
        protected readonly IPageCacheProvider pageCacheProvider;
        protected readonly PlayerConfig playerConfig;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IChromecastModelUpdater chromecastModelUpdater;

        /// <summary>
        /// The cast state the asset page's Chromecast control binds (the chromecast service's one
        /// model).
        /// </summary>
        public ChromecastModel ChromecastModel => chromecastService.Model;

        /// <summary>
        /// Label of the asset page's share button.
        /// </summary>
        public string ShareButtonText => stringsService.Format("sdk.shareAssetLabel");

        private ICommand pauseOnCastCommand;
        private ICommand resumeOnCastCommand;
        private ICommand onSliderChangedCommand;
        private ICommand showChromecastMenuCommand;

        /// <summary>
        /// Pauses the cast playback (the asset page's Chromecast control).
        /// </summary>
        public ICommand PauseOnCastCommand =>
            pauseOnCastCommand ??= new Xamarin.Forms.Command(async () => await chromecastService.PauseAsync());

        /// <summary>
        /// Resumes the cast playback.
        /// </summary>
        public ICommand ResumeOnCastCommand =>
            resumeOnCastCommand ??= new Xamarin.Forms.Command(async () => await chromecastService.ResumeAsync());

        /// <summary>
        /// Seeks the cast playback to the slider's position. The slider runs over
        /// ChromecastModel.VideoDuration.TotalSeconds, so its value is seconds; the cast service
        /// takes milliseconds. Takes the slider's ValueChangedEventArgs or a number.
        /// </summary>
        public ICommand OnSliderChangedCommand =>
            onSliderChangedCommand ??= new Xamarin.Forms.Command<object>(async parameter =>
            {
                double? seconds = parameter switch
                {
                    Xamarin.Forms.ValueChangedEventArgs args => args.NewValue,
                    double value => value,
                    _ => null,
                };

                if (seconds == null || ChromecastModel?.CanSeek != true)
                {
                    return;
                }

                await chromecastService.SeekAsync((long)(seconds.Value * 1000));
            });

        /// <summary>
        /// Opens the cast options at the tapped icon (the command parameter): the cast's audio and
        /// subtitle choices (ChromecastModel.AudioTracks / SubtitlesTracks), each opening its cast
        /// track popup, where choosing a track switches the cast to it. Nothing opens when the cast
        /// has no tracks.
        /// </summary>
        public ICommand ShowChromecastMenuCommand =>
            showChromecastMenuCommand ??= new Xamarin.Forms.Command<object>(view =>
            {
                var model = ChromecastModel;
                if (model == null)
                {
                    return;
                }

                var items = new List<ContextMenuItem>();
                if (model.AudioTracks?.Count > 0)
                {
                    items.Add(new ContextMenuItem
                    {
                        Name = stringsService.Format("sdk.audio"),
                        ActionAsync = () => navigationService.NavigationPopups.OpenPopupAsync("AudioSelectChromecast"),
                    });
                }

                if (model.SubtitlesTracks?.Count > 0)
                {
                    items.Add(new ContextMenuItem
                    {
                        Name = stringsService.Format("sdk.subtitles"),
                        ActionAsync = () => navigationService.NavigationPopups.OpenPopupAsync("SubtitleSelectChromecast"),
                    });
                }

                if (items.Count == 0)
                {
                    return;
                }

                contextMenuService.ShowContextMenu(view, items, stringsService.Format("sdk.settings"), null);
            });
        protected readonly IDayFormatService dayFormatService;
        protected readonly IDevicePlatform devicePlatform;
        protected readonly ICurrencyFormatter currencyFormatter;
        protected readonly ISettingsManager settingsManager;
        protected readonly IUserTransactionsService userTransactionsService;
        protected readonly IContextMenuService contextMenuService;
        protected readonly ILifetimeScope scope;
        protected readonly IPaymentMessageHandler paymentMessageHandler;
        protected readonly IRegionManager regionManager;
        protected readonly IDeviceConfig deviceConfig;
        protected readonly IProductBuyDescriptionService productDescriptionService;
        protected readonly IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler;
        protected readonly IAvailabilityDescriptionService availabilityDescriptionService;
        protected readonly IUnpublishedTilesManager unpublishedTilesManager;
        protected readonly ILiveDataDb liveDataDb;
        protected readonly ILiveDataRepository liveDataRepository;
        protected readonly ITilesDtoRepository tilesDtoRepository;
        protected readonly IServerTime serverTime;
        protected readonly IRatingService ratingService;
        protected readonly IMediaFormatManager mediaFormatManager;
        protected readonly IPermissionService permissionService;
        protected readonly ILiveDataFactory liveDataFactory;
        protected readonly IBuyButtonModelUpdater buyButtonModelUpdater;
        protected readonly ITemplateSelectorProvider templateSelectorProvider;

        private ICommand playTapCommand;
        private ICommand basePlayTapCommand;
        private ICommand watchTrailerCommand;
        private ICommand watchAdditionalVideosCommand;
        private ICommand manageNetworkRecordCommand;
        private ICommand manageLocalRecordCommand;
        private ICommand manageSeriesRecordingCommand;
        private readonly IDisposable castSessionUpdatedSubscription;

        /// <summary>
        /// True while a play request runs, so a second tap does not start playback twice.
        /// </summary>
        protected bool isPlayCommandActive;

        /// <summary>
        /// The asset is to start by itself once loaded (the navigation asked for it).
        /// </summary>
        protected bool AutoPlay;

        protected BelberelNavigationModel NavigationParameter;

        protected BaseAssetViewModel(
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
            IProductExpirationTimeService productExpirationTimeService,
            IAccountViewsService accountViewsService,
            IStringsService stringsService,
            IToastService toastService,
            IPageCacheProvider pageCacheProvider,
            PlayerConfig playerConfig,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IChromecastModelUpdater chromecastModelUpdater,
            IDayFormatService dayFormatService,
            IDevicePlatform devicePlatform,
            ICurrencyFormatter currencyFormatter,
            ISettingsManager settingsManager,
            IUserTransactionsService userTransactionsService,
            IContextMenuService contextMenuService,
            ILifetimeScope scope,
            IPaymentMessageHandler paymentMessageHandler,
            IRegionManager regionManager,
            IDeviceConfig deviceConfig,
            IProductBuyDescriptionService productDescriptionService,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler,
            IAvailabilityDescriptionService availabilityDescriptionService,
            IUnpublishedTilesManager unpublishedTilesManager,
            ILiveDataDb liveDataDb,
            ILiveDataRepository liveDataRepository,
            ITilesDtoRepository tilesDtoRepository,
            IServerTime serverTime,
            IRatingService ratingService,
            IMediaFormatManager mediaFormatManager,
            IPermissionService permissionService,
            ILiveDataFactory liveDataFactory,
            IBuyButtonModelUpdater buyButtonModelUpdater,
            ITemplateSelectorProvider templateSelectorProvider)
        {
            this.alertService = alertService;
            this.appSettings = appSettings;
            this.appDataContainer = appDataContainer;
            this.chromecastService = chromecastService;
            this.playerEventFactory = playerEventFactory;
            this.playerManagerService = playerManagerService;
            this.navigationService = navigationService;
            this.restrictedContentPermissionService = restrictedContentPermissionService;
            this.userManager = userManager;
            this.pinDialogService = pinDialogService;
            this.productExpirationTimeService = productExpirationTimeService;
            this.accountViewsService = accountViewsService;
            this.stringsService = stringsService;
            this.toastService = toastService;
            this.pageCacheProvider = pageCacheProvider;
            this.playerConfig = playerConfig;
            this.configurationContainer = configurationContainer;
            this.chromecastModelUpdater = chromecastModelUpdater;
            this.dayFormatService = dayFormatService;
            this.devicePlatform = devicePlatform;
            this.currencyFormatter = currencyFormatter;
            this.settingsManager = settingsManager;
            this.userTransactionsService = userTransactionsService;
            this.contextMenuService = contextMenuService;
            this.scope = scope;
            this.paymentMessageHandler = paymentMessageHandler;
            this.regionManager = regionManager;
            this.deviceConfig = deviceConfig;
            this.productDescriptionService = productDescriptionService;
            this.paymentServiceNameHandler = paymentServiceNameHandler;
            this.availabilityDescriptionService = availabilityDescriptionService;
            this.unpublishedTilesManager = unpublishedTilesManager;
            this.liveDataDb = liveDataDb;
            this.liveDataRepository = liveDataRepository;
            this.tilesDtoRepository = tilesDtoRepository;
            this.serverTime = serverTime;
            this.ratingService = ratingService;
            this.mediaFormatManager = mediaFormatManager;
            this.permissionService = permissionService;
            this.liveDataFactory = liveDataFactory;
            this.buyButtonModelUpdater = buyButtonModelUpdater;
            this.templateSelectorProvider = templateSelectorProvider;

            SetCommands();
            SubscribePaymentMessages();
            castSessionUpdatedSubscription = chromecastService.OnCastSessionUpdated.Subscribe(OnCastSessionUpdated);
        }

        #region IAssetController

        public Func<Task> CacheAssetPageAsync { get; set; }

        public Func<Task> ScrollToTopAsync { get; set; }

        public Func<Task> ResetGalleryContainerAsync { get; set; }

        #endregion

        #region Commands

        public ICommand PlayTapCommand
        {
            get => playTapCommand;
            protected set => SetProperty(ref playTapCommand, value);
        }

        public ICommand BasePlayTapCommand
        {
            get => basePlayTapCommand;
            protected set => SetProperty(ref basePlayTapCommand, value);
        }

        public ICommand WatchTrailerCommand
        {
            get => watchTrailerCommand;
            protected set => SetProperty(ref watchTrailerCommand, value);
        }

        public ICommand WatchAdditionalVideosCommand
        {
            get => watchAdditionalVideosCommand;
            protected set => SetProperty(ref watchAdditionalVideosCommand, value);
        }

        public ICommand ManageNetworkRecordCommand
        {
            get => manageNetworkRecordCommand;
            protected set => SetProperty(ref manageNetworkRecordCommand, value);
        }

        public ICommand ManageLocalRecordCommand
        {
            get => manageLocalRecordCommand;
            protected set => SetProperty(ref manageLocalRecordCommand, value);
        }

        public ICommand ManageSeriesRecordingCommand
        {
            get => manageSeriesRecordingCommand;
            protected set => SetProperty(ref manageSeriesRecordingCommand, value);
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            PlayTapCommand = new Command(async () => await PlayActionAsync(false), () => CanExecutePlayCommand);
            WatchAdditionalVideosCommand = new Command<AdditionalVideoLiveData>(async video =>
            {
                await CheckIsPlayerActiveAsync();
                await playerManagerService.Resolve<IPlayMediaFileService>().PlayMediaFileAsync(Model.CurrentAssetId, video.MediaContentMediaFileId);
            });
        }

        /// <summary>
        /// Play is offered unless a play request is already running.
        /// </summary>
        protected virtual bool CanExecutePlayCommand => !isPlayCommandActive;

        #endregion

        #region Navigation parameter and appearing

        /// <summary>
        /// The asset to show: a navigation model (with auto-play and the PIN state), a bare asset
        /// id, or a purchase navigation model carrying a promo code.
        /// </summary>
        public virtual void SetParameter(object parameter)
        {
            var asset = GetAssetFromParameter(parameter);
            // Only a navigation that already asked for the PIN spares it; a bare id asked nothing.
            Model.ShouldShowPinDialog = (parameter as BelberelNavigationModel)?.IsPinHandled != true;
            if (parameter is BelberelNavigationModel navigationModel)
            {
                NavigationParameter = navigationModel;
                AutoPlay = navigationModel.AutoPlay;
            }
            else if (asset?.AutoPlay == true)
            {
                // A tile's Play (PlayAssetCommand) opens the page by id, with the stored asset
                // marked to play and its PIN asked.
                AutoPlay = true;
                Model.ShouldShowPinDialog = !asset.IsPinHandled;
                liveDataDb.Update<AssetLiveData>(asset.Id, stored => stored.AutoPlay = false);
            }

            if (parameter is BuyAssetNavigationModel buyParameter && buyParameter.PromoCodeInfo != null)
            {
                Model.PromoCodeDetails = buyParameter.PromoCodeInfo.PromoCodeDetails;
                Model.PromoCode = buyParameter.PromoCodeInfo.PromoCode;
            }

            if (asset == null)
            {
                return;
            }

            Model.CurrentAssetId = asset.Id;
            Model.CurrentCodename = asset.Codename;
            Model.CurrentAsset = asset;
            IsLoaded = false;
        }

        /// <summary>
        /// The stored asset the parameter names (navigation model or id).
        /// </summary>
        protected virtual AssetLiveData GetAssetFromParameter(object parameter)
        {
            var assetId = parameter switch
            {
                INavigationModel navigationModel => navigationModel.Id,
                string id => id,
                _ => null
            };

            if (string.IsNullOrWhiteSpace(assetId))
            {
                return null;
            }

            using var asset = liveDataDb.Find<AssetLiveData>(assetId);
            return asset?.Item;
        }

        /// <summary>
        /// The first appearance loads the asset (and what its type adds); later ones refresh it.
        /// An asset asked to auto-play starts once it is loaded.
        /// </summary>
        public virtual async Task OnAppearingAsync()
        {
            if (!IsLoaded)
            {
                StartDataLoad();
                try
                {
                    await LoadAssetAsync().ConfigureAwait(false);
                    await UpdateDataAsync().ConfigureAwait(false);
                }
                finally
                {
                    FinishDataLoad();
                }
            }
            else
            {
                AutoPlay = false;
                await UpdateDataAsync().ConfigureAwait(false);
            }

            playerManagerService.OnPageAppearing(Model.CurrentAssetId);
            UpdatePosterVisibility();
            // The cast controls follow the cast device's state and progress.
            chromecastModelUpdater.StartUpdating();

            if (AutoPlay)
            {
                AutoPlay = false;
                await PlayActionAsync(false).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Fetches the asset's tile into live data when it is not stored yet.
        /// </summary>
        protected virtual async Task LoadAssetAsync()
        {
            using (var stored = GetCurrentAsset())
            {
                if (stored?.Item != null)
                {
                    return;
                }
            }

            var type = NavigationParameter is BelberelNavigationModel ? null : Model.CurrentAsset?.Type;
            await liveDataRepository.SyncAssetsAsync(new[] { new BaseTileArgs(Model.CurrentAssetId, type) }, OnBackCancellationToken).ConfigureAwait(false);
            using var loaded = GetCurrentAsset();
            if (loaded?.Item != null)
            {
                Model.CurrentAsset = loaded.Item;
                Model.CurrentCodename = loaded.Item.Codename;
            }
        }

        /// <summary>
        /// Refreshes what the page shows of the asset: its type's content, then the flags.
        /// </summary>
        protected virtual async Task UpdateDataAsync()
        {
            await LoadContentForAssetType().ConfigureAwait(false);
            await CheckVisibilityAsync().ConfigureAwait(false);
        }

        #endregion

        #region Asset

        /// <summary>
        /// The asset shown, read from live data; the caller disposes the pair. Null while no asset
        /// is set.
        /// </summary>
        protected RealmItemPair<AssetLiveData> GetCurrentAsset()
        {
            return string.IsNullOrWhiteSpace(Model.CurrentAssetId)
                ? null
                : liveDataDb.Find<AssetLiveData>(Model.CurrentAssetId);
        }

        /// <summary>
        /// What the asset type adds to the page (next programmes, episodes, similar titles).
        /// </summary>
        protected virtual Task LoadContentForAssetType() => Task.CompletedTask;

        /// <summary>
        /// The page's flags from the asset and the user: poster, share, favourite and starred
        /// toggles, availability texts.
        /// </summary>
        protected virtual async Task CheckVisibilityAsync()
        {
            await UpdatePermissionsAsync().ConfigureAwait(false);
            using var current = GetCurrentAsset();
            var asset = current?.Item;
            if (asset == null)
            {
                return;
            }

            var isLoggedIn = userManager.IsLoggedIn;
            Model.IsPosterVisible = !IsCurrentAssetCasting();
            Model.IsShareButtonEnabled = !string.IsNullOrEmpty(asset.Codename);
            // As the older asset model's permissions: only a VOD title can be a favourite here, and an event can't be starred.
            Model.IsToggleFavoritesControlVisible = isLoggedIn && asset.AssetType == AssetType.MediaItem;
            Model.IsToggleStarredControlVisible = isLoggedIn && asset.AssetType != AssetType.Event;
            Model.ChromecastNowPlayingOn = IsCurrentAssetCasting() ? chromecastService.ChromecastDeviceName : null;
            SetAvailabilityDates();
            UpdateAvailabilityInformation();

            // As the older VOD asset controller: whether the title is a favourite is read on load (where
            // the toggle shows), from the favourites list the toggle keeps, so a title on the list
            // offers to be removed.
            var codename = asset.Codename;
            var isFavorite = false;
            if (Model.IsToggleFavoritesControlVisible)
            {
                var playlists = scope.Resolve<IPlaylistDtoRepository>();
                await playlists.SyncContentListAsync(PlaylistType.Favorites).ConfigureAwait(false);
                using var favourites = playlists.GetContentListDto(PlaylistType.Favorites);
                isFavorite = favourites.Item?.PlaylistDictionary.ContainsKey(codename ?? string.Empty) == true;
            }

            liveDataDb.Update<AssetLiveData>(Model.CurrentAssetId, a => a.IsFavorite = isFavorite);
        }

        /// <summary>
        /// The user's rights to the asset, asked on each appearance (they change with log-in and
        /// purchases) and kept on the asset, where Play, its icon and the availability text read them.
        /// </summary>
        protected async Task UpdatePermissionsAsync()
        {
            using var current = GetCurrentAsset();
            if (current?.Item == null || string.IsNullOrEmpty(current.Item.Codename))
            {
                return;
            }

            var permission = await permissionService.CheckUserPermissionAsync(current.Item).ConfigureAwait(false);
            if (permission == null)
            {
                return;
            }

            liveDataDb.Update<AssetLiveData>(Model.CurrentAssetId, asset =>
            {
                asset.CanPlay = permission.CanPlay;
                asset.IsAllowedInPackage = permission.IsAllowedInPackage;
                asset.IsAllowedInRegion = permission.IsAllowedInRegion;
                asset.IsPlayVisible = permission.IsPlayAvailable && !asset.IsBeingWatched;
            });
        }

        /// <summary>
        /// The asset is the one playing on the cast device.
        /// </summary>
        protected virtual bool IsCurrentAssetCasting() => false;

        /// <summary>
        /// The trailer button shows when the asset has a trailer the user may watch (guests only
        /// when trailers are enabled for them); the "More videos" row lists the asset's extra videos.
        /// </summary>
        protected void UpdateTrailerAvailabilityState()
        {
            mediaFormatManager.FillAdditionalVideos(Model.CurrentAssetId);
            var canUseTrailer = userManager.IsLoggedIn || configurationContainer.Configuration.AreTrailersForGuestUsersEnabled;
            using var current = GetCurrentAsset();
            Model.IsTrailerAvailable = canUseTrailer && current?.Item != null && mediaFormatManager.CheckIfMediaFileCanBePlayed(current.Item.Id, "trailer");
            Model.CanPlayTrailer = Model.IsTrailerAvailable;
        }

        /// <summary>
        /// The asset's availability text (from/to dates of its publication) kept on the asset.
        /// </summary>
        protected void SetAvailabilityDates()
        {
            using var current = GetCurrentAsset();
            var asset = current?.Item;
            if (asset == null || asset.EndPublishDate == null)
            {
                return;
            }

            var description = availabilityDescriptionService.GetAvailabilityToDescription(asset.EndPublishDate.Value);
            if (asset.AvailabilityDescription != description)
            {
                liveDataDb.Write(() => asset.AvailabilityDescription = description);
            }
        }

        /// <summary>
        /// Shows the asset message line when there is a message.
        /// </summary>
        protected void UpdateAvailabilityInformation()
        {
            Model.IsAssetMessageVisible = !string.IsNullOrEmpty(Model.AssetMessage);
        }

        /// <summary>
        /// Fills the recommended row with the titles the recommendation service gives for this
        /// asset, under the given header.
        /// </summary>
        protected async Task FillRecommendedAssetsAsync(string headerKey)
        {
            var assetId = Model.CurrentAssetId;
            if (string.IsNullOrWhiteSpace(assetId))
            {
                return;
            }

            Model.SimilarSectionTitle = stringsService.Format(headerKey);
            var toplistCodename = settingsManager.GetSetting(RecommendedToplistSettingKey) as string;
            var ids = await tilesDtoRepository.DownloadRecommendationTileIdsAsync(assetId, toplistCodename).ConfigureAwait(false);
            if (ids == null || !ids.Any())
            {
                return;
            }

            await liveDataRepository.SyncAssetsAsync(ids, OnBackCancellationToken).ConfigureAwait(false);
            using var realm = liveDataDb.GetRealm();
            var recommended = realm.FindMany<AssetLiveData>(ids.Select(i => i.Id).ToList()).ToList();
            liveDataDb.Update<AssetLiveData>(assetId, asset =>
            {
                asset.RecommendedAssets.Clear();
                foreach (var item in recommended)
                {
                    asset.RecommendedAssets.Add(item);
                }
            });
        }

        /// <summary>
        /// The buy button from the user's rights to the asset (checked only for a signed-in user).
        /// </summary>
        public virtual async Task UpdateBuyButtonAsync(bool forceReload = false)
        {
            CheckContentRightsResponse contentRights = null;
            if (userManager.IsLoggedIn && !string.IsNullOrEmpty(Model.CurrentCodename))
            {
                contentRights = await userTransactionsService.CheckContentRightsAsync(Model.CurrentCodename).ConfigureAwait(false);
            }

            await buyButtonModelUpdater.UpdateModelAsync(Model, contentRights, forceReload).ConfigureAwait(false);
        }

        #endregion

        #region Play

        /// <summary>
        /// Play: a guest who may not play is sent to sign in; restricted content asks for the PIN
        /// (unless the navigation handled it); then the player scope opens and the asset starts.
        /// </summary>
        protected async Task PlayActionAsync(bool wasEpisodeTapped)
        {
            if (isPlayCommandActive && !wasEpisodeTapped)
            {
                return;
            }

            using (var current = GetCurrentAsset())
            {
                var asset = current?.Item;
                if (asset == null)
                {
                    return;
                }

                var guestMayPlay = configurationContainer.Configuration.CanGuestPlay && (asset.IsFreeAccess || asset.GuestCanPlay);
                if (!userManager.IsLoggedIn && !guestMayPlay)
                {
                    await accountViewsService.OpenLoginViewAsync().ConfigureAwait(false);
                    return;
                }
            }

            if (Model.ShouldShowPinDialog)
            {
                var restrictedContent = await restrictedContentPermissionService.GetLockedContentResultAsync(Model.CurrentAssetId).ConfigureAwait(false);
                if (restrictedContent != null && restrictedContent.RestrictedContentResult != RestrictedContentResult.ContentAvailable)
                {
                    var pinAccepted = false;
                    await pinDialogService.DisplayDialogAsync(
                        stringsService.Format("sdk.confirmYourPin"),
                        stringsService.Format(restrictedContent.MessageKey),
                        stringsService.Format(restrictedContent.OkButtonKey),
                        stringsService.Format(restrictedContent.CancelButtonKey),
                        stringsService.Format("sdk.pin"),
                        () =>
                        {
                            pinAccepted = true;
                            return Task.CompletedTask;
                        },
                        () => Task.CompletedTask,
                        () => Task.CompletedTask,
                        true).ConfigureAwait(false);
                    if (!pinAccepted)
                    {
                        return;
                    }

                    Model.ShouldShowPinDialog = false;
                }
            }

            if (!CheckCanPlayOnPlayer())
            {
                return;
            }

            if (!playerManagerService.PlayerScopeIsLife)
            {
                await playerManagerService.BeginPlayerScopeAsync(CacheAssetPageAsync).ConfigureAwait(false);
            }

            await SetupAssetForPlayAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Whether the asset may start in the player now (derived pages add their own checks).
        /// </summary>
        protected virtual bool CheckCanPlayOnPlayer()
        {
            using var current = GetCurrentAsset();
            return current?.Item?.CanPlay == true;
        }

        protected virtual Task SetupAssetForPlayAsync() => SetupAssetForPlayAsync(Model.CurrentAssetId);

        /// <summary>
        /// Starts the given asset in the open player scope.
        /// </summary>
        protected async Task SetupAssetForPlayAsync(string assetId)
        {
            if (string.IsNullOrWhiteSpace(assetId) || !playerManagerService.PlayerScopeIsLife)
            {
                return;
            }

            SetupControllerOnPlayerStart();
            await playerManagerService.Resolve<IPlayAssetService>().PlayAssetAsync(assetId).ConfigureAwait(false);
        }

        /// <summary>
        /// Plays another asset from this page (next episode, next programme).
        /// </summary>
        public virtual Task PlayAssetAsync(string assetId) => SetupAssetForPlayAsync(assetId);

        /// <summary>
        /// The page follows the player: when it closes, the page's play state is set back.
        /// </summary>
        protected void SetupControllerOnPlayerStart()
        {
            playerManagerService.OnPlayerScopeDestroy -= OnPlayerScopeDestroyed;
            playerManagerService.OnPlayerScopeDestroy += OnPlayerScopeDestroyed;
        }

        protected virtual void SetupControllerOnPlayerClose()
        {
            playerManagerService.OnPlayerScopeDestroy -= OnPlayerScopeDestroyed;
            Model.IsPosterVisible = true;
            Model.CanPlayTrailer = Model.IsTrailerAvailable;
        }

        /// <summary>
        /// Before a trailer or an extra video plays: the player opens on this page (as Play opens it)
        /// unless it is open already.
        /// </summary>
        protected async Task CheckIsPlayerActiveAsync()
        {
            if (!playerManagerService.PlayerScopeIsLife)
            {
                await playerManagerService.BeginPlayerScopeAsync(CacheAssetPageAsync).ConfigureAwait(false);
            }

            UpdatePosterVisibility();
        }

        /// <summary>
        /// With the player open on this asset the poster gives way to it.
        /// </summary>
        private void UpdatePosterVisibility()
        {
            var isPlayingThisAsset = playerManagerService.PlayerScopeIsLife
                                     && playerManagerService.CurrentAssetId == Model.CurrentAssetId;
            Model.IsPosterVisible = !isPlayingThisAsset && !IsCurrentAssetCasting();
        }

        private void OnPlayerScopeDestroyed() => SetupControllerOnPlayerClose();

        /// <summary>
        /// The page follows the cast session: a session that starts while the player plays this
        /// asset takes it to the device, and the cast ends with the session.
        /// </summary>
        private void OnCastSessionUpdated(CastSessionEventData castSessionEventData)
        {
            var type = castSessionEventData.CastSessionEventType;
            if (type == CastSessionEventType.Disconnected || (type == CastSessionEventType.Connected && playerManagerService.CurrentAssetId == Model.CurrentAssetId))
            {
                // The device's name while connected, none once the session has ended.
                Model.ChromecastNowPlayingOn = chromecastService.ChromecastDeviceName;
                Model.IsPosterVisible = !chromecastService.IsConnected;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                playerManagerService.OnPlayerScopeDestroy -= OnPlayerScopeDestroyed;
                playerManagerService.OnPageDisappearing();
                UnsubscribePaymentMessages();
                castSessionUpdatedSubscription.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
