/*
 * Manages the player's lifetime. BeginPlayerScopeAsync opens an Autofac lifetime scope, resolves
 * the player services from it, and registers the DestroyPlayerScope and ClosePlayer actions, which
 * named events can later trigger. While that scope is set up for local playback, orientation
 * changes and app pause and resume are forwarded to the event factory as named events. Pausing
 * schedules a delayed teardown unless picture-in-picture is active; the first resume after that
 * teardown reopens the saved asset and presses play. Every instance shares one static semaphore,
 * so scope creation is serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Modules.Mobile.Logging;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public partial class PlayerManagerService : IPlayerManagerServiceXf
    {
        /// <summary>
        /// Static, so the count of one lets only one BeginPlayerScopeAsync run at a time across
        /// every instance of this service.
        /// </summary>
        private static readonly SemaphoreSlim SemaphoreSlim = new SemaphoreSlim(1, 1);

        private readonly IPlayerEventFactory playerEventFactory;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly ITaskManager taskManager;
        private readonly ISettingsManager settingsManager;
        private readonly INavigationService navigationService;
        private readonly IConnectivityService connectivityService;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;
        private readonly IToastService toastService;
        private readonly ILiveDataDb liveDataDb;
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;

        /// <summary>
        /// Apart from scope itself, these are resolved from scope in BeginPlayerScopeAsync. They
        /// keep their last values after DestroyPlayerScopeActionAsync sets scope to null.
        /// </summary>
        private IActionProvider actionProvider;
        private IChromecastService chromecastService;
        private ILifetimeScope scope;
        private IPlayerLayerContainer playerLayerContainer;
        private IPlayerModelUpdater playerModelUpdater;
        private IScreenService screenService;
        private ITrackersManager trackersManager;
        /// <summary>
        /// All three are disposed and set to null together in DisposePlayerAssetUpdatedEvent during
        /// scope teardown.
        /// </summary>
        private IDisposable playerAssetSubscription;
        private IDisposable playerAssetSubscriptionLocal;
        private IDisposable playerVideoSubscription;

        /// <summary>
        /// Guards AttachEvents and DetachEvents, so handlers are added once per attach and removed
        /// only while attached.
        /// </summary>
        private bool eventsAreAttached = false;
        /// <summary>
        /// Stored by BeginPlayerScopeAsync so that DestroyPlayerScopeActionAsync can run the same
        /// deletion callback at teardown.
        /// </summary>
        private Func<Task> deleteCacheAssetAsync;
        /// <summary>
        /// Id of the delayed teardown scheduled in OnAppPaused; OnAppResumed cancels it, so a quick
        /// resume keeps the scope.
        /// </summary>
        private string capPingStopTaskId;

        /// <summary>
        /// DestroyPlayerScopeActionAsync pushes null here, which tells subscribers that no asset is
        /// playing.
        /// </summary>
        private readonly Subject<string> playerAssetUpdated = new Subject<string>();
        /// <summary>
        /// Holds the AppPaused and AppResumed subscriptions made by AttachEvents.
        /// </summary>
        private readonly List<IDisposable> stateManagerSubscriptions = new List<IDisposable>(2);
        /// <summary>
        /// One-shot subscription created by the paused-app teardown; ReinitializePlayerOnAppResumed
        /// disposes it on its first call.
        /// </summary>
        private IDisposable appResumedToInitializePlayerSubscription;
        /// <summary>
        /// Read from settings once per scope, defaulting to false. While it is false,
        /// CheckConnectionProfileState shows no toast.
        /// </summary>
        private bool isMobileDataInfoEnabled;

        public PlayerManagerService(
            IPlayerEventFactory playerEventFactory,
            IAssetNavigationService assetNavigationService,
            ITaskManager taskManager,
            ISettingsManager settingsManager,
            INavigationService navigationService,
            IConnectivityService connectivityService,
            IToastService toastService,
            IStringsService stringsService,
            IUserManager userManager,
            ILiveDataDb liveDataDb,
            IAppDataContainer<CalleLinAppData> appDataContainer)
        {
            this.playerEventFactory = playerEventFactory;
            this.assetNavigationService = assetNavigationService;
            this.taskManager = taskManager;
            this.settingsManager = settingsManager;
            this.navigationService = navigationService;
            this.connectivityService = connectivityService;
            this.stringsService = stringsService;
            this.userManager = userManager;
            this.toastService = toastService;
            this.liveDataDb = liveDataDb;
            this.appDataContainer = appDataContainer;
        }

        /// <summary>
        /// True only while a scope exists and the layer container reports that it is active.
        /// </summary>
        private bool ActivePlayer => PlayerScopeIsLife && playerLayerContainer is { IsActive: true };

        public IObservable<string> PlayerAssetUpdated => playerAssetUpdated;
        public string CurrentAssetId { get; private set; }
        public string LastOpenedAssetPageId { get; private set; }
        public VideoType VideoType { get; private set; }

        /// <summary>
        /// DestroyPlayerScopeActionAsync sets scope to null before disposing it, so this turns
        /// false as soon as teardown starts.
        /// </summary>
        public bool PlayerScopeIsLife
            => scope != null;

        public event Action OnPlayerScopeDestroy;

        /// <summary>
        /// Tears down any existing player or cast session, then builds a fresh lifetime scope and
        /// resolves the player services from it. The semaphore is released on every path, including
        /// when an exception is thrown.
        /// </summary>
        public async Task BeginPlayerScopeAsync(Func<Task> cacheAssetActionAsync = null, Func<Task> deleteCacheAssetActionAsync = null)
        {
            // Makes concurrent callers wait, so teardown of one scope and creation of the next
            // never interleave.
            await SemaphoreSlim.WaitAsync().ConfigureAwait(false);
            try
            {

            // An existing scope, or a cast session still playing media, is torn down first through
            // the DestroyPlayerScope event. This releases its subscriptions and handlers before
            // the fields are overwritten.
            if (PlayerScopeIsLife || chromecastService?.IsCastingMedia == true)
            {
                await playerEventFactory.ExecuteAsync("DestroyPlayerScope").ConfigureAwait(false);
            }

            // A child of the application container, so services registered per lifetime scope get
            // fresh instances for this player.
            scope = AppContainer.Container.BeginLifetimeScope();
            isMobileDataInfoEnabled = scope.Resolve<ISettingsManager>().GetSetting("VellaTix.General.MobileDataTransferNotificationEnabled", false);

            // Resolution and the storing of the deletion callback both finish on the main thread
            // before the actions below are registered.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                playerLayerContainer = scope.Resolve<IPlayerLayerContainer>();
                screenService = scope.Resolve<IScreenService>();
                actionProvider = scope.Resolve<IActionProvider>();
                playerModelUpdater = scope.Resolve<IPlayerModelUpdater>();
                trackersManager = scope.Resolve<ITrackersManager>();
                chromecastService = scope.Resolve<IChromecastService>();
                deleteCacheAssetAsync = deleteCacheAssetActionAsync;
            }).ConfigureAwait(false);

            // Registering these names lets the DestroyPlayerScope and ClosePlayer events reach
            // this service. If no action provider was resolved, nothing is registered.
            actionProvider?.Register(new Func<Task>(DestroyPlayerScopeActionAsync), "DestroyPlayerScope");
            actionProvider?.Register(new Action(ClosePlayerAction), "ClosePlayer");
            SubscribePlayerAssetUpdatedEvent();

            // Local handling (data-usage toast, orientation and lifecycle events, screen wake
            // lock) is set up only when a cast service was resolved and is not connected. A null
            // chromecastService skips this block.
            if (chromecastService is { IsConnected: false })
            {
                CheckConnectionProfileState();
                AttachEvents();
                screenService?.KeepScreenOn(true);
            }

            // The new scope plays the asset of the page last shown, as recorded by
            // OnPageAppearing.
            CurrentAssetId = LastOpenedAssetPageId;

            // Deletion is awaited to completion before caching starts.
            if (deleteCacheAssetActionAsync != null)
            {
                await deleteCacheAssetActionAsync.Invoke().ConfigureAwait(false);
            }

            if (cacheAssetActionAsync != null)
            {
                await cacheAssetActionAsync.Invoke().ConfigureAwait(false);
            }

            }
            finally
            {
                // Released in finally, so a step that throws cannot leave later callers waiting
                // forever.
                SemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Returns default(T) when no scope exists. Otherwise it resolves from the current player
        /// scope, so callers get the same per-scope instances this service holds.
        /// </summary>
        public T Resolve<T>()
        {
            Contract.Requires<ArgumentNullException>(scope != null, "PlayerManagerService: Call BeginPlayerScopeAsync method first.");

            if (!PlayerScopeIsLife || scope == null)
            {
                return default;
            }

            return scope.Resolve<T>();
        }

        public void OnPageAppearing(string newAssetId)
        {
            // Recorded even when no scope exists, so the next BeginPlayerScopeAsync takes it as
            // CurrentAssetId.
            LastOpenedAssetPageId = newAssetId;

            // Sent only when the page shows the asset already loaded, a scope is alive, and the
            // player state is anything other than Fullscreen.
            if (CurrentAssetId == LastOpenedAssetPageId && PlayerScopeIsLife && Resolve<IPlayerLayerContainer>().CurrentPlayerState != "Fullscreen")
            {
                playerEventFactory.ExecuteAsync("AppearingAssetPage");
            }
        }

        public void OnPageDisappearing()
        {
            // If the page last shown belongs to another asset, no event is sent.
            if (CurrentAssetId == LastOpenedAssetPageId)
            {
                playerEventFactory.ExecuteAsync("DisappearingAssetPage");
            }
        }

        public void OnCastConnected()
        {
            // While casting, local orientation and pause/resume handling stop, so the paused-app
            // timer can no longer destroy the scope.
            DetachEvents();

            if (screenService == null)
            {
                return;
            }

            // Only phones are forced back to portrait; other idioms keep their current
            // orientation.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                screenService.SetOrientationPortrait();
            }

            // Undoes the KeepScreenOn(true) set in BeginPlayerScopeAsync for local playback.
            screenService.KeepScreenOn(false);
            screenService.RevertDefaultUiVisibility();
        }

        private async Task DestroyPlayerScopeActionAsync()
        {
            try
            {
                // Listeners are notified before anything is disposed, while the scope's services
                // still exist.
                OnPlayerScopeDestroy?.Invoke();
                playerAssetUpdated.OnNext(null);

                DisposePlayerAssetUpdatedEvent();
                DetachEvents();

                // Scope is cleared before disposal, so PlayerScopeIsLife and Resolve already
                // report no scope while disposal runs.
                var currentScope = scope;
                scope = null;
                currentScope?.Dispose();
                CurrentAssetId = null;

                if (deleteCacheAssetAsync != null)
                {
                    await deleteCacheAssetAsync.Invoke();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported instead of rethrown, so the caller never sees them; any
                // steps after the failing one are skipped.
                await ex.SendToSentryAsync();
            }
        }

        private void ClosePlayerAction()
        {
            // Posted to the main thread without waiting. Scope is checked inside the callback
            // because it may be destroyed before the callback runs.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (scope == null)
                    {
                        return;
                    }

                    scope.Resolve<IPlayerLayerContainer>().DestroyPlayer();
                }
                catch (Exception ex)
                {
                    ex.SendToSentry();
                }
            });
        }

        private void OnPlayerOrientationChange(object sender, PageOrientationEventArgs pageOrientationEventArgs)
        {
            Logger.Start(out var logId);

            // A generic orientation event goes first, then one specific event. Any orientation
            // other than Landscape is treated as portrait.
            playerEventFactory.ExecuteAsync("OnOrientationChange");
            trackersManager?.OnOrientationChange(pageOrientationEventArgs.Orientation);

            if (pageOrientationEventArgs.Orientation == PageOrientation.Landscape)
            {
                Logger.Step(logId, "Trying to execute OnLandscapeOrientation");
                playerEventFactory.ExecuteAsync("OnLandscapeOrientation");
            }
            else
            {
                Logger.Step(logId, "Trying to execute OnPortraitOrientation");
                playerEventFactory.ExecuteAsync("OnPortraitOrientation");
            }

            Logger.Stop(logId);
        }

        private async void OnAppResumed()
        {
            // Cancels the pending teardown from OnAppPaused. If the teardown has already run, the
            // one-shot resume subscription handles reinitialization instead.
            taskManager.Cancel(capPingStopTaskId);
            await playerEventFactory.ExecuteAsync("OnAppResumed");
        }

        private void OnAppPaused()
        {
            playerEventFactory.ExecuteAsync("OnAppPaused");
            // Delay in seconds before a paused app loses its scope; the default is 60. With 60,
            // resuming within a minute cancels the task before it runs.
            int appSleepPingInterval = settingsManager.GetSetting<int>("Belberel.Player.Mobile.Config.CapAppSleepPingInterval", 60);

            capPingStopTaskId = taskManager.Schedule(DateTimeOffset.Now + TimeSpan.FromSeconds(appSleepPingInterval), async () =>
            {
                // Captured before teardown, because DestroyPlayerScopeActionAsync sets
                // CurrentAssetId to null.
                var currentAssetId = CurrentAssetId;

                // While picture-in-picture is active, the player survives the pause.
                if (!appDataContainer.Data.IsPictureInPictureActive)
                {
                    await playerEventFactory.ExecuteAsync("DestroyPlayerScope");

                    // The next resume reopens the captured asset through
                    // ReinitializePlayerOnAppResumed.
                    appResumedToInitializePlayerSubscription = StateManager.AppResumed
                        .Subscribe(async _ => await ReinitializePlayerOnAppResumed(currentAssetId));
                }
            });
        }

        private async Task ReinitializePlayerOnAppResumed(string assetId)
        {
            // Disposed first, so only the first resume after a teardown reinitializes.
            appResumedToInitializePlayerSubscription.Dispose();

            if (userManager.IsSessionRevoking)
            {
                Logger.WriteLine("Cannot reinitialize player because session is revoking");
                return;
            }

            if (string.IsNullOrWhiteSpace(assetId))
            {
                Logger.WriteLine("Cannot reinitialize player because models are null");
                return;
            }

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // Nothing happens unless the visible controller is an asset view model.
                if (!(navigationService.CurrentController is BaseAssetViewModel baseController))
                {
                    return;
                }

                // For example, if the saved id is "A" but the visible page shows "B", this
                // navigates to A and then presses play on the resulting controller.
                if (baseController.Model.CurrentAssetId != assetId)
                {
                    await assetNavigationService.NavigateAsync(assetId);

                    if (!(navigationService.CurrentController is BaseAssetViewModel restoredController))
                    {
                        return;
                    }

                    baseController = restoredController;
                }

                var playTapCommand = baseController.PlayTapCommand;

                // Play is pressed only if the command currently allows it.
                if (playTapCommand.CanExecute(null))
                {
                    playTapCommand.Execute(null);
                }
            });
        }

        private void DetachEvents()
        {
            if (!eventsAreAttached)
            {
                return;
            }

            if (screenService != null)
            {
                screenService.OnOrientationChanged -= OnPlayerOrientationChange;
            }

            // Disposing these ends the AppPaused and AppResumed forwarding.
            foreach (var subscription in stateManagerSubscriptions)
            {
                subscription.Dispose();
            }

            eventsAreAttached = false;
        }

        private void AttachEvents()
        {
            // Returning early prevents duplicate handlers when attach is called again without a
            // detach.
            if (eventsAreAttached)
            {
                return;
            }

            if (screenService != null)
            {
                screenService.OnOrientationChanged += OnPlayerOrientationChange;
            }

            stateManagerSubscriptions.Add(StateManager.AppPaused.Subscribe(_ => OnAppPaused()));
            stateManagerSubscriptions.Add(StateManager.AppResumed.Subscribe(_ => OnAppResumed()));

            eventsAreAttached = true;
        }

        private void DisposePlayerAssetUpdatedEvent()
        {
            // Each field is set to null after disposal, so a second call does nothing.
            playerAssetSubscription?.Dispose();
            playerAssetSubscription = null;

            playerAssetSubscriptionLocal?.Dispose();
            playerAssetSubscriptionLocal = null;

            playerVideoSubscription?.Dispose();
            playerVideoSubscription = null;
        }

        private void UpdateCurrentPlayingModel(string assetId)
        {
            // The live-data handle is disposed once the item has been read.
            using (var assetLiveDataItem = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var newAssetLiveData = assetLiveDataItem.Item;

                // Example: with page "S1", an asset "E5" whose SeriesId is "S1" leaves
                // CurrentAssetId unchanged. With no live-data item, SeriesId is null, so any
                // non-null page id sets CurrentAssetId to assetId.
                if (LastOpenedAssetPageId != newAssetLiveData?.SeriesId)
                {
                    CurrentAssetId = assetId;
                }
            }
        }

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Re-checks on every connectivity change, so the toast can appear again after
            // switching networks.
            CheckConnectionProfileState();
        }

        private void CheckConnectionProfileState()
        {
            if (!isMobileDataInfoEnabled)
            {
                return;
            }

            var connectionProfiles = connectivityService.GetConnectionProfiles().ToList();

            // For example, [Cellular] shows the toast, while [WiFi, Cellular] or an empty list
            // does not.
            if (connectionProfiles.All(c => c != ConnectionProfile.WiFi)
                && connectionProfiles.Any(c => c == ConnectionProfile.Cellular))
            {
                toastService.ShowToast(stringsService.Format("sdk.informationAboutUsingDataTransfer"), ToastLength.Long);
            }
        }

        private void SetVideoType(VideoType videoType)
        {
            VideoType = videoType;
        }
    }
}
