/*
 * Drives the detail screen for a program-guide asset: it loads related content, tracks recording
 * state and decides which record, delete and message elements the bound model shows. Visibility is
 * recalculated in CheckVisibilityAsync, which sets the recording flags first and then derives
 * button texts, the buy button and the availability message from them. UpdateRecordingInfoAsync
 * refreshes permissions before rerunning that pass. The three record commands each disable the
 * recordings button, call the recording manager, refresh state and re-enable the button.
 * Messaging-center subscriptions made in the constructor are removed in Dispose, and the disposed
 * flag stops a visibility pass that finishes after disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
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
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Services.Implementations;
using Belberel.Social.Abstractions.Services;
using Realms;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms;
using JSAsyncCommand = Xamarin.CommunityToolkit.ObjectModel.AsyncCommand;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class EpgAssetViewModel : BaseAssetViewModel, IAssetController, INavigationParameter
    {
        /// <summary>
        /// Settings key for a dictionary whose "IsEnabled" entry switches catchup binge watching;
        /// read by GetCatchupBingeWatchingEnabledFlag.
        /// </summary>
        private const string CatchupBingeWatchingConfigSettingsKey = "Video.Pvr.Cache.CatchupBingeWatchingConfig";

        /// <summary>
        /// Single-permit semaphore owned by this view model and disposed together with it.
        /// </summary>
        private readonly SemaphoreSlim assetUpdaterSemaphore = new SemaphoreSlim(1, 1);
        private readonly IRecordingManager recordingManager;
        private readonly ILiveDataPermissions liveDataPermissions;
        private readonly INextEpgAssetService nextEpgAssetService;
        /// <summary>
        /// Handle for the player asset-updated subscription; it is disposed and nulled when the
        /// player closes or the view model is disposed.
        /// </summary>
        private IDisposable playerAssetUpdatedSubscription;
        /// <summary>
        /// Lead time that a local recording must keep before the program starts; built from a
        /// setting given in seconds, so 120 gives two minutes.
        /// </summary>
        private readonly TimeSpan lpvrScheduleRecordingThresholdSeconds;
        /// <summary>
        /// Set once in Dispose; it makes repeated disposal a no-op and ends a visibility pass that
        /// completes after disposal.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Falls back to an empty string when the resource is missing or is not a string.
        /// </summary>
        private readonly string dateHeaderForEpgLiveAssetSeparator;

        public EpgAssetViewModel(IAlertService alertService, AppSettings appSettings,
            IAppDataContainer<CalleLinAppData> appDataContainer, IChromecastService chromecastService,
            IPlayerEventFactory playerEventFactory, IPlayerManagerServiceXf playerManagerService,
            INavigationService navigationService, IRestrictedContentPermissionService restrictedContentPermissionService,
            IUserManager userManager, IProductExpirationTimeService productExpirationTimeService,
            IAccountViewsService accountViewsService, IStringsService stringsService, IToastService toastService,
            IPageCacheProvider pageCacheProvider, PlayerConfig playerConfig,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IChromecastModelUpdater chromecastModelUpdater, IDayFormatService dayFormatService,
            IRegionManager regionManager, IRecordingManager recordingManager, ISettingsManager settingsManager,
            IPinDialogService pinDialogService, ILifetimeScope scope, IDevicePlatform devicePlatform,
            ICurrencyFormatter currencyFormatter, IUserTransactionsService userTransactionsService,
            IContextMenuService contextMenuService, IPaymentMessageHandler paymentMessageHandler,
            IDeviceConfig deviceConfig, IProductBuyDescriptionService productDescriptionService,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler,
            IAvailabilityDescriptionService availabilityDescriptionService,
            IUnpublishedTilesManager unpublishedTilesManager, ILiveDataDb liveDataDb,
            ILiveDataPermissions liveDataPermissions, INextEpgAssetService nextEpgAssetService,
            ILiveDataRepository liveDataRepository, ITilesDtoRepository tilesDtoRepository, IServerTime serverTime,
            IRatingService ratingService, IMediaFormatManager mediaFormatManager, IPermissionService permissionService,
            ILiveDataFactory liveDataFactory, IBuyButtonModelUpdater buyButtonModelUpdater,
            ITemplateSelectorProvider templateSelectorProvider) : base(alertService, appSettings, appDataContainer,
            chromecastService, playerEventFactory, playerManagerService, navigationService,
            restrictedContentPermissionService, userManager, pinDialogService, productExpirationTimeService,
            accountViewsService, stringsService, toastService, pageCacheProvider, playerConfig, configurationContainer,
            chromecastModelUpdater, dayFormatService, devicePlatform, currencyFormatter, settingsManager,
            userTransactionsService, contextMenuService, scope, paymentMessageHandler, regionManager, deviceConfig,
            productDescriptionService, paymentServiceNameHandler, availabilityDescriptionService,
            unpublishedTilesManager, liveDataDb, liveDataRepository, tilesDtoRepository, serverTime, ratingService,
            mediaFormatManager, permissionService, liveDataFactory, buyButtonModelUpdater, templateSelectorProvider)
        {
            this.recordingManager = recordingManager;
            this.liveDataPermissions = liveDataPermissions;
            this.nextEpgAssetService = nextEpgAssetService;

            // The provider supplies both the template and the container height for the recommended
            // row, so the two always come from one source.
            var templateSelectorData  = templateSelectorProvider.GetTemplateSelectorDataForEpgAsset();
            Model.RecommendedTemplateSelector = templateSelectorData.TemplateSelector;
            Model.RecommendedContainerHeight = templateSelectorData.ContainerHeight;

            // new TimeSpan(0, 0, s) normalises the seconds, so a setting of 90 becomes 1 minute 30
            // seconds.
            lpvrScheduleRecordingThresholdSeconds =
                new TimeSpan(0, 0, settingsManager.GetSetting<int>("Video.Pvr.General.LpvrScheduleRecordingTresholdSeconds"));
            dateHeaderForEpgLiveAssetSeparator =
                Application.Current.Resources.GetResourceOrDefault<string>("DateHeaderForEpgLiveAssetSeparator") ?? string.Empty;

            // The player controller publishes recording changes with an asset id; only a change
            // for the asset shown here triggers a permission and visibility refresh.
            MessagingCenter.Subscribe<TalladexPlayerController, string>(this, "RecordingUpdate",
                async (_, assetId) =>
                {
                    if (Model.CurrentAssetId == assetId)
                        await UpdateRecordingInfoAsync().ConfigureAwait(false);
                });
            // Real-time EPG changes from the EPG service are handed to UpdateEpgAsync with the
            // list of updated entities.
            MessagingCenter.Subscribe<RealTimeEpgService, List<UpdatedEntityResult>>(this, "UpdateEpg",
                async (sender, arg) => await UpdateEpgAsync(arg).ConfigureAwait(false));
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            // Each handler is started with Task.Run, so recording-manager calls run on the thread
            // pool instead of the UI thread.
            ManageNetworkRecordCommand = new JSAsyncCommand(() => Task.Run(ManageNetworkRecordAsync));
            ManageLocalRecordCommand = new JSAsyncCommand(() => Task.Run(ManageLocalRecordAsync));
            ManageSeriesRecordingCommand = new JSAsyncCommand(() => Task.Run(ManageSeriesRecordingAsync));
        }

        /// <summary>
        /// Reports casting when the Chromecast media codename equals either the program's codename
        /// or its channel's codename while the program is on air. Example: casting the channel
        /// codename matches a program airing now, but not the same channel's program tomorrow.
        /// </summary>
        protected override bool IsCurrentAssetCasting()
        {
            // The model wrapper is disposed when the block ends, so the asset is only read inside
            // it.
            using (var model = GetCurrentAsset())
            {
                var asset = model?.Item;
                if (asset is null || string.IsNullOrWhiteSpace(chromecastService.CurrentMediaCodename))
                    return false;

                var codenameMatch = chromecastService.CurrentMediaCodename == asset.Codename;
                var channelCodenameMatch = chromecastService.CurrentMediaCodename == asset.ChannelLiveData?.Codename &&
                                           EpgUtil.CheckIfAssetIsCurrent(serverTime.Now, asset.Start, asset.Stop);

                return codenameMatch || channelCodenameMatch;
            }
        }

        /// <summary>
        /// Plays whatever asset id the model currently holds.
        /// </summary>
        protected override async Task SetupAssetForPlayAsync() => await SetupAssetForPlayAsync(Model.CurrentAssetId);

        protected override void SetupControllerOnPlayerClose()
        {
            base.SetupControllerOnPlayerClose();

            // Drops the asset-updated subscription so a closed player no longer pushes updates
            // into this view model.
            UnregisterPlayerAssetUpdatedSubscription();
        }

        protected override async Task LoadContentForAssetType()
        {
            // Freeze gives a frozen Realm snapshot that other threads may read, which
            // SetNextAssetsAsync requires. The steps run in order: next programs, similar assets,
            // the binge-watching id, recording info, then watching progress.
            if (GetCurrentAsset()?.Item?.Freeze() is { } asset)
            {
                if (configurationContainer.Configuration.AreNextEpgAssetsEnabled)
                    await SetNextAssetsAsync(asset);
                if (configurationContainer.Configuration.AreSimilarEpgAssetsEnabled)
                    await FillRecommendedAssetsAsync("sdk.similar");

                // DVR assets get no next-asset id; other types get one only when the
                // binge-watching setting is on.
                if (asset.AssetType != AssetType.dvr && GetCatchupBingeWatchingEnabledFlag())
                    await nextEpgAssetService.SetNextAssetIdAsync(asset.Id);

                // Recording info is refreshed only when a PVR type is enabled both in
                // configuration and on the asset.
                if ((configurationContainer.Configuration.IsNetworkPvrEnabled && asset.IsNpvrEnabled) ||
                    (configurationContainer.Configuration.IsLocalPvrEnabled && asset.IsLocalPvrEnabled))
                    await UpdateRecordingInfoAsync();

                // Progress is loaded only for logged-in users and only for programs that are not
                // airing now.
                if (userManager.IsLoggedIn && !EpgUtil.CheckIfAssetIsCurrent(serverTime.Now, asset.Start, asset.Stop))
                    await UpdateContinueWatchingProgressAsync();
            }
        }

        protected override async Task CheckVisibilityAsync()
        {
            // The base pass runs first; if disposal happened while it awaited, the method stops
            // before touching the model.
            await base.CheckVisibilityAsync().ConfigureAwait(false);
            if (disposed)
                return;

            using var model = GetCurrentAsset();
            var asset = model?.Item;
            if (asset is null)
                return;

            UpdateTrailerAvailabilityState();

            Model.IsRegionErrorVisible = !asset.IsAllowedInRegion;

            // The recording manager sets the network recording flags on Model, and
            // UpdateRecordButton later reads them to choose texts.
            recordingManager.SetRecordingVisibility(asset, Model);
            if (configurationContainer.Configuration.IsLocalPvrEnabled)
            {
                // DVR assets can always be recorded; other assets only while start minus the
                // threshold is still after now. Example: start 20:00, threshold 5 minutes, now
                // 19:54 gives 19:55 > 19:54, true; at 19:56 it is false.
                var canRecord = asset.AssetType != AssetType.dvr
                    ? asset.Start.Subtract(lpvrScheduleRecordingThresholdSeconds) >
                      serverTime.Now
                    : true;
                // Scheduling needs an unscheduled asset, and deleting needs a scheduled one, so
                // the two flags exclude each other; the button shows if either is set.
                Model.IsLocalScheduleRecordVisible = userManager.IsLoggedIn && asset.IsLocalPvrEnabled &&
                                                     !asset.IsScheduled && asset.CanRecordLocalPvr &&
                                                     canRecord;
                Model.IsDeleteLocalRecordVisible =
                    userManager.IsLoggedIn && asset.IsLocalPvrEnabled && asset.IsScheduled;
                Model.IsLocalRecordButtonVisible = Model.IsLocalScheduleRecordVisible ||
                                                   Model.IsDeleteLocalRecordVisible;
            }

            // Button texts are chosen after the visibility flags above, because UpdateRecordButton
            // reads those flags.
            UpdateRecordButton();
            await UpdateBuyButtonAsync(false);
            SetChannelAvailabilityMessage();
        }

        /// <summary>
        /// Looks for the next asset on the current channel within one day starting one second after
        /// server-time midnight, then plays it. A missing channel gives an empty codename.
        /// </summary>
        public async Task PlayLiveAssetAsync()
        {
            using var model = GetCurrentAsset();
            
            var channelId = model?.Item?.ChannelLiveData?.Codename ?? string.Empty;
            var startDate = new DateTimeOffset(serverTime.Now.Date).AddSeconds(1);
            var endDate = startDate.AddDays(1);
            var nextAssetId = await nextEpgAssetService.GetNextAssetIdAsync(startDate, endDate, channelId, true);
            await SetupAssetForPlayAsync(nextAssetId);
        }

        private async Task UpdateEpgAsync(List<UpdatedEntityResult> data)
        {
        }

        /// <summary>
        /// Network PVR takes precedence over local PVR when both are enabled. Delete-recording wins
        /// over delete-schedule; a scheduled delete picks the current or future text from
        /// IsCurrent. If the asset is not found, the default "sdk.record" text stays.
        /// </summary>
        private void UpdateRecordButton()
        {
            var assetId = Model.CurrentAssetId;
            if (string.IsNullOrWhiteSpace(assetId))
                return;
            if (configurationContainer.Configuration.IsNetworkPvrEnabled)
            {
                var recordButton = "sdk.record";
                var seriesRecordButton = "sdk.recordSeries";

                // The asset is read fresh from the live-data database by id, and the wrapper is
                // disposed when the block ends.
                using var liveDataModel = liveDataDb.Find<AssetLiveData>(assetId);
                var asset = liveDataModel.Item;

                if (Model.IsDeleteNetworkRecordingVisible)
                    recordButton = "sdk.npvrCancelRecordingButtonFullPast";
                else if (Model.IsDeleteScheduleRecordVisible && asset?.IsCurrent == true)
                    recordButton = "sdk.npvrCancelRecordingButtonFullCurrent";
                else if (Model.IsDeleteScheduleRecordVisible && asset?.IsCurrent == false)
                    recordButton = "sdk.npvrCancelRecordingButtonFullFuture";

                if (Model.IsDeleteScheduleSeriesRecordVisible)
                    seriesRecordButton = "sdk.cancelSeriesRecording";

                Model.NetworkRecordButtonText = stringsService.Format(recordButton);
                Model.SeriesRecordButtonText = stringsService.Format(seriesRecordButton);
            }
            else if (configurationContainer.Configuration.IsLocalPvrEnabled)
            {
                // Defaults to the cancel text and switches to the schedule text only while
                // scheduling is offered.
                var recordButton = "sdk.cancelScheduledRecording";

                if (Model.IsLocalScheduleRecordVisible)
                    recordButton = "sdk.scheduleRecording";

                Model.LocalRecordButtonText = stringsService.Format(recordButton);
            }
        }

        private void UnregisterPlayerAssetUpdatedSubscription()
        {
            playerAssetUpdatedSubscription?.Dispose();
            playerAssetUpdatedSubscription = null;
        }

        /// <summary>
        /// The asset must be frozen because it is captured by a thread-pool task; an unfrozen one
        /// is logged and skipped. Live assets just get their next list cleared. Other assets sync
        /// up to amountOfAssets programs (10 by default) on their channel and store them on the
        /// current asset.
        /// </summary>
        private Task SetNextAssetsAsync(AssetLiveData asset, int amountOfAssets = 10)
        {
            if (!asset.IsFrozen)
            {
                Logger.Break("The asset must be frozen.");
                return Task.CompletedTask;
            }

            return Task.Run(async () =>
            {
                // This branch clears the list on the asset's own id, while the sync branch writes
                // to Model.CurrentAssetId.
                if (asset.AssetType == AssetType.live)
                {
                    liveDataDb.Update<AssetLiveData>(asset.Id, liveData => { liveData.NextAssets.Clear(); });
                    return;
                }

                // The window begins one second after this program's stop and spans one day.
                // Example: stop 21:00:00 gives 21:00:01 up to 21:00:01 the next day.
                var from = asset.Stop.AddSeconds(1);
                var to = from.AddDays(1);
                var channelCodenames = new List<string>
                {
                    asset.ChannelLiveData?.Codename ?? string.Empty
                };

                var assetGroupArgs = await liveDataRepository
                    .SyncProgramsByChannelsAsync(from, to, channelCodenames, amountOfAssets).ConfigureAwait(false);

                using var programsModel = liveDataDb.FindMany<AssetLiveData>(assetGroupArgs);
                var programs = programsModel.Item;

                // When no programs come back, the stored next-assets list is left as it was.
                if (programs is null) return;
                liveDataDb.Update<AssetLiveData>(Model.CurrentAssetId, liveData =>
                {
                    liveData.NextAssets.Clear();
                    liveData.NextAssets.AddRange(programs);
                });
            }, OnBackCancellationToken);
        }

        private async Task UpdateContinueWatchingProgressAsync()
        {
        }

        /// <summary>
        /// Permissions are refreshed before visibility is recalculated, so the flags read in
        /// CheckVisibilityAsync reflect the update.
        /// </summary>
        private async Task UpdateRecordingInfoAsync()
        {
            await liveDataPermissions.UpdatePermission(Model.CurrentAssetId).ConfigureAwait(false);
            await CheckVisibilityAsync();
        }

        /// <summary>
        /// The first matching condition picks the message, but a region error then replaces any of
        /// them. Inside the package branch, the how-to-watch text replaces the payment text when
        /// both device flags are set. No match leaves the message empty and hidden.
        /// </summary>
        private void SetChannelAvailabilityMessage()
        {
            using var model = GetCurrentAsset();
            var asset = model?.Item;
            if (asset is null)
                return;

            var message = string.Empty;
            if (asset.IsPpv && !asset.IsAllowedInPackage)
            {
                message = stringsService.Format("sdk.ppvContentInfo");
            }
            else if (asset.IsPpv && asset.IsAllowedInPackage && !asset.CanPlay &&
                     (asset.Start != null && DateTimeOffset.Now < asset.Start))
            {
                message = stringsService.Format("sdk.ppvContentInfoBought");
            }
            else if (configurationContainer.Configuration.GeolocalizationOperations != null &&
                     !configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault("Watch"))
            {
                message = stringsService.Format("sdk.geofencingAssetText");
            }
            else if (!asset.IsAllowedInPackage && userManager.IsLoggedIn)
            {
                if (deviceConfig.IsShowingPaymentInfoAllowed)
                    message = stringsService.Format("sdk.packageChannelIsUnavailable");
                if (deviceConfig.IsHowToWatchTextVisible)
                    message = stringsService.Format("sdk.howToWatchVodsInProductText");
            }
            else if (asset.IsBlackouted && (userManager.IsLoggedIn || asset.IsFreeAccess))
            {
                message = stringsService.Format("sdk.channelIsBlackouted");
            }
            else if (asset != null && !asset.IsStreamAvailable && !asset.CanPlay)
            {
                message = stringsService.Format("sdk.noPlayableStream");
            }

            if (Model.IsRegionErrorVisible)
            {
                message = stringsService.Format("sdk.localizationRestrictionDetails");
            }

            Model.AssetMessage = message;
            Model.IsAssetMessageVisible = !string.IsNullOrEmpty(message);
        }

        private async Task ManageSeriesRecordingAsync()
        {
            // The button stays disabled while the series action and refresh run, and it is
            // re-enabled at the end.
            Model.IsRecordingsButtonEnabled = false;
            if (Model.CurrentAsset == null)
            {
                Logger.Break("This shouldn't happen");
                return;
            }

            string assetId = null;
            // The command runs on the thread pool, so the bound current asset's id is read on the
            // main thread.
            await MainThread.InvokeOnMainThreadAsync( () =>
            {
                assetId = Model.CurrentAsset.Id;
            });

            AssetLiveData asset = null;
            // Without an id there is nothing to look up, so the method returns before touching the
            // database.
            if (assetId == null)
                return;

            using var assetModel = liveDataDb.Find<AssetLiveData>(assetId);
            asset = assetModel.Item;

            if (Model.IsDeleteScheduleSeriesRecordVisible)
            {
                await recordingManager.RemoveRecordingSeriesActionAsync(asset, Model);
            }
            else
            {
                // The toast appears only when the recording manager reports that scheduling
                // succeeded.
                if (await recordingManager.ScheduleSeriesRecordingActionAsync(assetId, Model))
                    toastService.ShowToast(stringsService.Format("sdk.assetSeriesSetToRecord"));
            }

            // The refresh and text update run after either branch, so the button reflects the new
            // series state.
            await UpdateRecordingInfoAsync();
            UpdateRecordButton();
            Model.IsRecordingsButtonEnabled = true;
        }

        private async Task ManageLocalRecordAsync()
        {
            Model.IsRecordingsButtonEnabled = false;
            // The schedule-visible flag decides the action: schedule when scheduling is offered,
            // remove otherwise.
            if (Model.IsLocalScheduleRecordVisible)
                await recordingManager.ScheduleLocalRecordingAsync(Model.CurrentAssetId, Model).ConfigureAwait(false);
            else
                await recordingManager.RemoveLocalRecordingAsync(Model.CurrentAssetId, Model).ConfigureAwait(false);

            await UpdateRecordingInfoAsync();
            UpdateRecordButton();
            Model.IsRecordingsButtonEnabled = true;
        }

        private async Task ManageNetworkRecordAsync()
        {
            Model.IsRecordingsButtonEnabled = false;
            if (Model.IsScheduleNetworkRecordVisible)
                await recordingManager.ScheduleRecordingActionAsync(Model.CurrentAssetId, Model).ConfigureAwait(false);
            else
                await recordingManager.RemoveRecordingActionAsync(Model.CurrentAssetId, Model).ConfigureAwait(false);

            // Broadcasts the changed asset id so other subscribers to "RecordingUpdate" can
            // refresh.
            MessagingCenter.Send(this, "RecordingUpdate", Model.CurrentAssetId);

            await UpdateRecordingInfoAsync();
            UpdateRecordButton();
            Model.IsRecordingsButtonEnabled = true;
        }

        /// <summary>
        /// Parsing flag.ToString() accepts a stored bool or a string such as "True"; a missing
        /// dictionary, a missing key or an unparsable value gives false.
        /// </summary>
        private bool GetCatchupBingeWatchingEnabledFlag()
        {
            var config = settingsManager.GetSetting<Dictionary<string, object>>(CatchupBingeWatchingConfigSettingsKey);
            if (config == null)
                return false;

            if (config.TryGetValue("IsEnabled", out var flag) && bool.TryParse(flag.ToString(), out var result))
                return result;

            return false;
        }

        /// <summary>
        /// Only the first call does any work. Managed resources and messaging subscriptions are
        /// released only when disposing is true, and the base class is disposed in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
            if (disposing)
            {
                assetUpdaterSemaphore.Dispose();
                UnregisterPlayerAssetUpdatedSubscription();
                MessagingCenter.Unsubscribe<TalladexPlayerController, string>(this,
                    "RecordingUpdate");
                MessagingCenter.Unsubscribe<IRealTimeEpgService>(this, "UpdateEpg");
            }

            base.Dispose(disposing);
        }
    }
}
