/*
 * Drives the detail page of a single video-on-demand title on top of the shared asset view model.
 * Setting a parameter also picks the template and height for the title's recommendation row, and
 * loading can fill a "see also" row of similar titles. After each base visibility check the region
 * error, the buy button and the availability message are set, in that order. Playback of the title
 * or its trailer goes through services resolved from the player manager, and the title's stored
 * live data record is read and changed by asset id through the live data database.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class VodAssetViewModel : BaseAssetViewModel, Controllers.IAssetController, Controllers.INavigationParameter, Controllers.IAppearingAsync
    {
        #region Fields

        private readonly IMediaFormatManager mediaFormatManager;
        /// <summary>
        /// Set on the first Dispose call; CheckVisibilityAsync reads it to stop after its awaited
        /// base call if the view model was disposed in the meantime.
        /// </summary>
        private bool disposed;

        #endregion

        #region Constructor

        public VodAssetViewModel(
            IAlertService alertService,
            AppSettings appSettings,
            IAppDataContainer<Portable.Data.CalleLinAppData> appDataContainer,
            IChromecastService chromecastService,
            IDevicePlatform devicePlatform,
            IPlayerEventFactory playerEventFactory,
            IRegionManager regionManager,
            Services.IPlayerManagerServiceXf playerManagerService,
            XF.Services.INavigationService navigationService,
            IRestrictedContentPermissionService restrictedContentPermissionService,
            IUserManager userManager,
            IPinDialogService pinDialogService,
            IProductExpirationTimeService productExpirationTimeService,
            Belberel.Social.Abstractions.Services.IAccountViewsService accountViewsService,
            IStringsService stringsService,
            IToastService toastService,
            Services.IPageCacheProvider pageCacheProvider,
            PlayerConfig playerConfig,
            IConfigurationContainer<Portable.Data.TalladexSdkConfiguration> configurationContainer,
            IChromecastModelUpdater chromecastModelUpdater,
            IDayFormatService dayFormatService,
            ICurrencyFormatter currencyFormatter,
            ISettingsManager settingsManager,
            IUserTransactionsService userTransactionsService,
            Services.IContextMenuService contextMenuService,
            Autofac.ILifetimeScope scope,
            Services.IPaymentMessageHandler paymentMessageHandler,
            IDeviceConfig deviceConfig,
            IProductBuyDescriptionService productDescriptionService,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler,
            IAvailabilityDescriptionService availabilityDescriptionService,
            Services.IUnpublishedTilesManager unpublishedTilesManager,
            ILiveDataDb liveDataDb,
            ILiveDataRepository liveDataRepository,
            ITilesDtoRepository tilesDtoRepository,
            IServerTime serverTime,
            Services.IRatingService ratingService,
            IMediaFormatManager mediaFormatManager,
            IPermissionService permissionService,
            ILiveDataFactory liveDataFactory,
            Services.IBuyButtonModelUpdater buyButtonModelUpdater,
            Services.ITemplateSelectorProvider templateSelectorProvider)
            : base(
                alertService,
                appSettings,
                appDataContainer,
                chromecastService,
                playerEventFactory,
                playerManagerService,
                navigationService,
                restrictedContentPermissionService,
                userManager,
                pinDialogService,
                productExpirationTimeService,
                accountViewsService,
                stringsService,
                toastService,
                pageCacheProvider,
                playerConfig,
                configurationContainer,
                chromecastModelUpdater,
                dayFormatService,
                devicePlatform,
                currencyFormatter,
                settingsManager,
                userTransactionsService,
                contextMenuService,
                scope,
                paymentMessageHandler,
                regionManager,
                deviceConfig,
                productDescriptionService,
                paymentServiceNameHandler,
                availabilityDescriptionService,
                unpublishedTilesManager,
                liveDataDb,
                liveDataRepository,
                tilesDtoRepository,
                serverTime,
                ratingService,
                mediaFormatManager,
                permissionService,
                liveDataFactory,
                buyButtonModelUpdater,
                templateSelectorProvider)
        {
        }

        #endregion

        #region IAssetController

        public override void SetParameter(object parameter)
        {
            // The base call comes first, and the template data is then taken from the Model as it
            // stands after that call.
            base.SetParameter(parameter);

            var templateSelectorData = this.templateSelectorProvider.GetTemplateSelectorDataForVodAsset(this.Model);
            this.Model.RecommendedTemplateSelector = templateSelectorData.TemplateSelector;
            this.Model.RecommendedContainerHeight = templateSelectorData.ContainerHeight;
        }

        #endregion

        #region Protected methods

        protected override void SetCommands()
        {
            base.SetCommands();

            this.WatchTrailerCommand = new Xamarin.Forms.Command(async () => await this.WatchTrailerActionAsync());
        }

        protected override bool IsCurrentAssetCasting()
        {
            // With no media on the cast device, the title is never reported as casting, even when
            // its own codename is also null or empty and would otherwise compare equal.
            if (string.IsNullOrWhiteSpace(this.chromecastService.CurrentMediaCodename))
            {
                return false;
            }

            return this.chromecastService.CurrentMediaCodename == this.Model.CurrentCodename;
        }

        protected override async Task CheckVisibilityAsync()
        {
            // The base check may finish after the page has gone, so the disposed flag stops the
            // rest of the work on a disposed view model.
            await base.CheckVisibilityAsync().ConfigureAwait(false);

            if (this.disposed)
            {
                return;
            }

            // The asset handle is disposable and is released when the method ends; a missing
            // handle or item leaves the model untouched.
            using var requestedAsset = this.GetCurrentAsset();
            var requestedAssetData = requestedAsset?.Item;
            if (requestedAssetData == null)
            {
                return;
            }

            // The region error shows only for a streamable title that is barred in this region but
            // that the viewer could otherwise play: either logged in, or a guest where guest play
            // is enabled and the title is free. IsFreeAccess must be exactly true, so null counts
            // as not free. Example: a logged-out guest on a paid title gets no region error.
            this.Model.IsRegionErrorVisible =
                !requestedAssetData.IsAllowedInRegion &&
                requestedAssetData.IsStreamAvailable &&
                (this.userManager.IsLoggedIn || (this.configurationContainer.Configuration.CanGuestPlay && this.Model.CurrentAsset.IsFreeAccess == true));

            await this.UpdateBuyButtonAsync(false);
            // The message is set after IsRegionErrorVisible, which it reads as its last case.
            this.SetVodAvailabilityMessage();
        }

        /// <summary>
        /// The title's progress is read each time the page shows, before what the page shows of it.
        /// </summary>
        protected override async Task UpdateDataAsync()
        {
            await this.UpdateContinueWatchingProgressAsync();
            await base.UpdateDataAsync();
        }

        /// <summary>
        /// A closed player leaves a new resume point: the title's progress is read again.
        /// </summary>
        protected override async void SetupControllerOnPlayerClose()
        {
            base.SetupControllerOnPlayerClose();
            // The sync is tied to OnBackCancellationToken. Its cancellation ends the refresh
            // silently, while any other exception propagates out of this async void method.
            try
            {
                await this.UpdateContinueWatchingProgressAsync();
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async Task SetupAssetForPlayAsync()
        {
            // Hands the model's current asset id to the overload that takes an id.
            await this.SetupAssetForPlayAsync(this.Model.CurrentAssetId);
        }

        protected override Task LoadContentForAssetType()
        {
            // Trailer availability is set on every load. The "see also" row is filled only when
            // similar titles are enabled; otherwise a completed task is returned.
            this.UpdateTrailerAvailabilityState();
            return this.configurationContainer.Configuration.AreSimilarVodAssetsEnabled
                ? this.FillRecommendedAssetsAsync("sdk.seeAlso")
                : Task.CompletedTask;
        }

        public override async Task PlayAssetAsync(string assetId)
        {
            // An empty or whitespace id means there is nothing to play, so any live player scope
            // is torn down and the call ends.
            if (string.IsNullOrWhiteSpace(assetId))
            {
                if (this.playerManagerService.PlayerScopeIsLife)
                {
                    await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                }
                return;
            }

            // A different title first becomes the page's title. SetParameter runs on the main
            // thread because it writes to the bound model, and then the appearing sequence runs
            // for the new title.
            if (this.Model.CurrentAssetId != assetId)
            {
                await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(() =>
                {
                    this.SetParameter(assetId);
                }).ConfigureAwait(false);

                await this.OnAppearingAsync();
            }

            // Without a live player scope there is nothing to start, so the call ends here, after
            // any title switch.
            if (!this.playerManagerService.PlayerScopeIsLife)
            {
                return;
            }

            this.SetupControllerOnPlayerStart();

            using var requestedAsset = this.liveDataDb.Find<AssetLiveData>(assetId);
            var requestedAssetData = requestedAsset.Item;
            // CanPlay must be exactly true. A missing record, or a null or false value, destroys
            // the player scope instead of playing.
            if (requestedAssetData?.CanPlay != true)
            {
                await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                return;
            }

            // ScrollToTopAsync is an optional delegate and runs only when it is set.
            if (this.ScrollToTopAsync is { })
            {
                await this.ScrollToTopAsync();
            }

            // The play service is resolved through the player manager rather than taken from the
            // constructor.
            await this.playerManagerService.Resolve<IPlayAssetService>().PlayAssetAsync(assetId).ConfigureAwait(false);
        }

        #endregion

        /// <summary>
        /// The title's continue-watching entry, taken into its live data: where it resumes and its bar.
        /// </summary>
        private async Task UpdateContinueWatchingProgressAsync()
        {
            BaseTileArgs args;
            // The args are built inside the using block because the asset handle is released at
            // its end; only the args outlive it.
            using (var asset = this.GetCurrentAsset())
            {
                if (asset?.Item == null)
                {
                    return;
                }

                args = new BaseTileArgs(asset.Item);
            }

            // Two syncs run one after the other: first the continue-watching contents for the
            // origin entity id, then the asset's live data. Only the second is given
            // OnBackCancellationToken.
            await this.tilesDtoRepository.SyncContinueContentsAsync(new[] { args.OriginEntityId }).ConfigureAwait(false);
            await this.liveDataRepository.SyncAssetsAsync(new[] { args }, this.OnBackCancellationToken).ConfigureAwait(false);
        }

        private async Task WatchTrailerActionAsync()
        {
            if (this.Model is null)
            {
                return;
            }

            if (this.ScrollToTopAsync is { })
            {
                await this.ScrollToTopAsync();
            }

            // While the app is sleeping the trailer does not start, although the scroll above has
            // already run.
            if (StateManager.IsSleeping)
            {
                return;
            }

            // The title's stored record is changed before the trailer plays: AutoPlay is turned
            // off and StartPosition is reset to 0.
            this.liveDataDb.Update<AssetLiveData>(this.Model.CurrentAssetId, asset =>
            {
                asset.AutoPlay = false;
                asset.StartPosition = 0;
            });

            // CanPlayTrailer is lowered before the visibility and player checks run.
            this.Model.CanPlayTrailer = false;

            await this.CheckVisibilityAsync();
            await this.CheckIsPlayerActiveAsync();

            // The media file is chosen by the "trailer" key for the current asset id.
            await this.playerManagerService.Resolve<IPlayMediaFileService>().PlayMediaFileAsync(this.Model.CurrentAssetId, "trailer");
        }

        private void SetVodAvailabilityMessage()
        {
            // Starts empty, so the message is cleared and hidden when no case matches; a missing
            // asset returns before this happens and leaves the old message in place.
            var availabilityMessage = string.Empty;

            using var requestedAsset = this.GetCurrentAsset();
            var requestedAssetData = requestedAsset?.Item;
            if (requestedAssetData == null)
            {
                return;
            }

            var regionOperationLockMap = this.configurationContainer.Configuration.GeolocalizationOperations;
            // Cases are checked in order and the first match wins. Geofencing comes first, when
            // the configuration holds a lock map whose "Watch" entry is false or absent. Next
            // comes no access, for a logged-in user whose package excludes the title. The region
            // error comes last. Example: a map without a "Watch" entry gives the geofencing text
            // even while the region error is shown.
            if (regionOperationLockMap is { } && !regionOperationLockMap.GetValueOrDefault("Watch"))
            {
                availabilityMessage = this.stringsService.Format("sdk.geofencingAssetText");
            }
            else if (!requestedAssetData.IsAllowedInPackage && this.userManager.IsLoggedIn)
            {
                availabilityMessage = this.stringsService.Format("sdk.noAccess");
            }
            else if (this.Model.IsRegionErrorVisible == true)
            {
                availabilityMessage = this.stringsService.Format("sdk.localizationRestrictionVod");
            }

            this.Model.AssetMessage = availabilityMessage;
            // Visibility follows the text, so an empty message is always hidden.
            this.Model.IsAssetMessageVisible = !string.IsNullOrEmpty(this.Model.AssetMessage);
        }

        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return at once, so the base dispose runs only on the first
            // call.
            if (this.disposed)
            {
                return;
            }

            // The flag is set before the base dispose, so any CheckVisibilityAsync call that
            // resumes during it already stops.
            this.disposed = true;

            base.Dispose(disposing);
        }
    }
}
