using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The player of one player scope (IPlayerService): it asks for the stream of an asset
    /// (acquire content), starts it in the native player (plain or DRM), passes the controls on
    /// to it (pause, resume, mute, seek, skip ad), keeps the CAP session informed of the
    /// playback state and tells the pages when recording state or playback changes. The player
    /// model is the scope's model, kept by the model updater. The player's control pages bind
    /// to it (their commands).
    /// </summary>
    public class TalladexPlayerController : IPlayerService
    {
        private readonly IPlayerLogic playerLogic;
        private readonly IAcquireContentManager acquireContentManager;
        private readonly ICapService capService;
        private readonly IPlayerModelUpdater playerModelUpdater;
        private readonly IPlayerEventFactory playerEventFactory;
        private readonly ILifetimeScope scope;
        private readonly int forwardScrollSeconds;
        private bool isSeeking;
        private bool wasPlayingBeforeSleep;
        private bool disposed;
        private IDisposable progressTicks;

        public TalladexPlayerController(
            IPlayerLogic playerLogic,
            IAcquireContentManager acquireContentManager,
            ICapService capService,
            IPlayerModelUpdater playerModelUpdater,
            IPlayerEventFactory playerEventFactory,
            ISettingsManager settingsManager,
            ILifetimeScope scope)
        {
            this.playerLogic = playerLogic;
            this.acquireContentManager = acquireContentManager;
            this.capService = capService;
            this.playerModelUpdater = playerModelUpdater;
            this.playerEventFactory = playerEventFactory;
            this.scope = scope;
            forwardScrollSeconds = settingsManager.GetSetting("Belberel.Player.Common.Config.ForwardScrollSeconds", 30);

            PlayCommand = new Command(async () => await ResumeAsync());
            PauseCommand = new Command(Pause);
            SkipAdCommand = new Command(SkipAd);
            ControlsVisibilityCommand = new Command(ToggleControlsVisibility);
            SeekForwardCommand = new Command(SeekForward);
            ClosePlayerCommand = new Command(async () => await playerEventFactory.ExecuteAsync("ClosePlayer"));
            TransformToFloatingCommand = new Command(async () => await playerEventFactory.ExecuteAsync("TransformToFloatingCommand"));
            TransformToFullscreenCommand = new Command(async () => await playerEventFactory.ExecuteAsync("TransformToFullscreenCommand"));
            TransformToWindowedModeCommand = new Command(async () => await playerEventFactory.ExecuteAsync("TransformToWindowedModeCommand"));
            OptionsCommand = new Command<object>(ShowOptions);
            PlayAssetFromTrailerCommand = new Command(async () =>
            {
                var codename = Model?.AssetDetails?.Codename;
                if (!string.IsNullOrEmpty(codename))
                {
                    await CallAcquireContentAsync(codename);
                }
            });
            // A programme's play in the guide over the player (PlayOnMiniEgpPlayerCommand) switches this player to it.
            MessagingCenter.Subscribe<Commands.PlayOnMiniEgpPlayerCommand, string>(this, "PlayAsset",
                async (_, assetId) => await scope.Resolve<IPlayAssetService>().PlayAssetAsync(assetId));
        }

        public ICommand PlayCommand { get; }

        public ICommand PauseCommand { get; }

        public ICommand SkipAdCommand { get; }

        public ICommand ControlsVisibilityCommand { get; }

        public ICommand SeekForwardCommand { get; }

        public ICommand ClosePlayerCommand { get; }

        public ICommand TransformToFloatingCommand { get; }

        public ICommand TransformToFullscreenCommand { get; }

        public ICommand TransformToWindowedModeCommand { get; }

        /// <summary>
        /// The player's options menu (next to the icon it is given): audio, subtitles, quality.
        /// </summary>
        public ICommand OptionsCommand { get; }

        /// <summary>
        /// After a trailer, plays the asset itself.
        /// </summary>
        public ICommand PlayAssetFromTrailerCommand { get; }

        public PlayerModel Model => playerModelUpdater.Model;

        /// <summary>
        /// The scope's playback limit: its timer counts while the stream plays and shows the
        /// limit's PIN dialog once the limit is watched.
        /// </summary>
        private IWatchingLimitsPlayerManager WatchingLimits => scope.Resolve<IWatchingLimitsPlayerManager>();

        /// <summary>
        /// Asks for the asset's stream; by default the stream starts when it comes. A refusal of
        /// the HTTP call closes the player; a CAP session limit shows its message on the player.
        /// </summary>
        public Task CallAcquireContentAsync(string codename, Func<PlaybackData, Task> successHandler = null)
        {
            var isLive = Model?.VideoType == VideoType.Live;
            var isFreeAccess = Model?.AssetDetails?.IsFreeAccess == true;
            return acquireContentManager.CallAcquireContentAsync(
                codename,
                isLive,
                () => playerEventFactory.ExecuteAsync("DestroyPlayerScope"),
                successHandler ?? PlayPlaybackDataAsync,
                ShowMessageAsync,
                isFreeAccess);
        }

        public async Task DestroyAsync()
        {
            progressTicks?.Dispose();
            progressTicks = null;
            WatchingLimits.StopLimitTimer();
            await capService.HandleStopAsync().ConfigureAwait(false);
            await playerLogic.DestroyAsync().ConfigureAwait(false);
        }

        public bool GetIsActive() => playerLogic.GetPlayer() != null;

        public bool GetIsPlaying() => playerLogic.IsPlaying;

        public bool GetIsSeeking() => isSeeking;

        public void Mute() => playerLogic.Mute();

        public void Unmute() => playerLogic.Unmute();

        /// <summary>
        /// Unplugged headphones pause the playback, as on the device's own players.
        /// </summary>
        public void OnHeadphonesStateChanged(bool areHeadphonesPluggedIn)
        {
            if (!areHeadphonesPluggedIn && playerLogic.IsPlaying)
            {
                Pause();
            }
        }

        /// <summary>
        /// The native player's state: the CAP session follows it; a finished VOD closes the player.
        /// </summary>
        public async Task OnPlayerStateChangedAsync(PlayerState playerState, bool dontResetBufferingState = false)
        {
            switch (playerState)
            {
                case PlayerState.Playing:
                    playerLogic.IsPlaying = true;
                    WatchingLimits.StartLimitTimer();
                    await capService.HandlePlayAsync().ConfigureAwait(false);
                    break;
                case PlayerState.Paused:
                    playerLogic.IsPlaying = false;
                    WatchingLimits.StopLimitTimer();
                    await capService.HandlePauseAsync().ConfigureAwait(false);
                    break;
                case PlayerState.Stopped:
                    playerLogic.IsPlaying = false;
                    WatchingLimits.StopLimitTimer();
                    await capService.HandleStopAsync().ConfigureAwait(false);
                    break;
                case PlayerState.VodEnded:
                    playerLogic.IsPlaying = false;
                    WatchingLimits.StopLimitTimer();
                    await capService.HandleStopAsync().ConfigureAwait(false);
                    await playerEventFactory.ExecuteAsync("ClosePlayer").ConfigureAwait(false);
                    break;
            }
        }

        public void OnReadyToPlay()
        {
            if (Model != null)
            {
                Model.IsMessageVisible = false;
            }

            // The model updater keeps the position texts the control pages show; it is told the
            // position once a second while the stream is on.
            progressTicks ??= Observable.Interval(TimeSpan.FromSeconds(1))
                .Subscribe(_ => Device.BeginInvokeOnMainThread(playerModelUpdater.UpdateProgress));
            playerModelUpdater.UpdateProgress();
        }

        public void OnAdsStartPlaying()
        {
            if (Model != null)
            {
                Model.IsShowingLogo = false;
            }
        }

        public void OnSeeking(bool isSeeking) => this.isSeeking = isSeeking;

        public void OnSleep()
        {
            wasPlayingBeforeSleep = playerLogic.IsPlaying;
            if (wasPlayingBeforeSleep)
            {
                Pause();
            }
        }

        public void OnResume()
        {
            if (wasPlayingBeforeSleep)
            {
                wasPlayingBeforeSleep = false;
                ResumeAsync();
            }
        }

        public void OnTracksLoaded(IEnumerable<string> subtitlesNames, IEnumerable<string> audioNames)
        {
            scope.ResolveOptional<IPlayerTrackManager>()?.OnTracksLoaded(subtitlesNames, audioNames);
        }

        public void OnQualitiesLoaded(IEnumerable<QualityModel> qualities)
        {
            scope.ResolveOptional<IPlayerTrackManager>()?.OnQualitiesLoaded(qualities);
        }

        public void Pause()
        {
            playerLogic.Pause();
            WatchingLimits.StopLimitTimer();
        }

        public Task PlayAsync(string url, string codename = null)
        {
            return playerLogic.PlayAsync(url, StreamTypeOfModel(), null);
        }

        public Task PlayDrmAsync(string url, DrmSystemType? licenseType, string licenseUrl, string customData)
        {
            if (licenseType == null || string.IsNullOrEmpty(licenseUrl))
            {
                return PlayAsync(url);
            }

            return playerLogic.PlayDrmAsync(url, licenseType.Value, licenseUrl, customData, StreamTypeOfModel(), null);
        }

        public Task ResetCapAsync() => capService.HandleStopAsync();

        public Task ResumeAsync()
        {
            playerLogic.Resume();
            WatchingLimits.StartLimitTimer();
            return Task.CompletedTask;
        }

        public void Stop() => playerLogic.StopAsync();

        public void SkipAd() => playerLogic.SkipAd();

        /// <summary>
        /// Shows or hides the player's top and bottom bars (the model's ControlsVisibility, which
        /// the control pages bind); the area tapped stays, so the next tap shows them again.
        /// </summary>
        public void ToggleControlsVisibility()
        {
            if (Model != null)
            {
                Model.ControlsVisibility = !Model.ControlsVisibility;
            }
        }

        public void SeekToTime(int seekSeconds) => playerLogic.SetProgress(seekSeconds);

        /// <summary>
        /// Jumps ahead by the operator's forward step (setting, 30 s by default).
        /// </summary>
        private void SeekForward()
        {
            var target = playerLogic.GetProgress() + forwardScrollSeconds;
            var duration = playerLogic.GetDuration();
            playerLogic.SetProgress(duration > 0 ? Math.Min(target, duration) : target);
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            progressTicks?.Dispose();
            MessagingCenter.Unsubscribe<Commands.PlayOnMiniEgpPlayerCommand, string>(this, "PlayAsset");
            MessagingCenter.Send(this, "PlayerDisposed");
        }

        /// <summary>
        /// Starts the stream acquire content returned: its default item, with DRM when it has a
        /// license.
        /// </summary>
        private Task PlayPlaybackDataAsync(PlaybackData playbackData)
        {
            var item = playbackData?.DefaultPlaybackItem ?? playbackData?.PlaybackItems?.FirstOrDefault();
            if (item == null || string.IsNullOrEmpty(item.StreamUrl))
            {
                return playerEventFactory.ExecuteAsync("DestroyPlayerScope");
            }

            playerLogic.PlaybackData = playbackData;
            var trackManager = scope.ResolveOptional<IPlayerTrackManager>();
            if (trackManager != null)
            {
                trackManager.InitializeTrackManagers(Model);
                trackManager.MediaTracks = item.MediaTracks?.ToList() ?? new List<Dordenor.Video.Contracts.Messages.MediaTrackResult>();
            }


            // It starts where the model updater put it: a title at its resume point, catch-up after the margin.
            var startPosition = Model?.TimeModel.StartPositionSpan;
            return string.IsNullOrEmpty(playbackData.LicenseUrl)
                ? playerLogic.PlayAsync(item.StreamUrl, StreamTypeOfModel(), startPosition)
                : playerLogic.PlayDrmAsync(item.StreamUrl, playbackData.DrmSystemType, playbackData.LicenseUrl,
                    playbackData.LicenseChallengeCustomData, StreamTypeOfModel(), startPosition);
        }

        private void ShowOptions(object anchor)
        {
            var strings = scope.Resolve<IStringsService>();
            var popups = scope.Resolve<INavigationService>().NavigationPopups;
            var items = new List<Dordenor.Sdk.Abstractions.Models.ContextMenuItem>
            {
                new Dordenor.Sdk.Abstractions.Models.ContextMenuItem { Name = strings.Format("sdk.audio"), ActionAsync = () => popups.OpenPopupAsync("AudioSelect") },
                new Dordenor.Sdk.Abstractions.Models.ContextMenuItem { Name = strings.Format("sdk.subtitles"), ActionAsync = () => popups.OpenPopupAsync("SubtitleSelect") },
                new Dordenor.Sdk.Abstractions.Models.ContextMenuItem { Name = strings.Format("sdk.quality"), ActionAsync = () => popups.OpenPopupAsync("QualitySelect") },
            };
            // A channel's programme opens the guide over the player on its channel (TvGuideOnPlayerPage).
            if (Model?.AssetDetails?.ChannelLiveData?.Codename is { } channelCodename)
            {
                items.Add(new Dordenor.Sdk.Abstractions.Models.ContextMenuItem { Name = strings.Format("sdk.tvGuide"), ActionAsync = () => popups.OpenPopupAsync("TvGuideOnPlayer", channelCodename) });
            }

            // The title's details over the player (PlayerAssetDetailsPage).
            items.Add(new Dordenor.Sdk.Abstractions.Models.ContextMenuItem { Name = strings.Format("sdk.moreInfo"), ActionAsync = () => popups.OpenPopupAsync("PlayerAssetDetails") });

            // A title whose main file has chapters lists them over the player (ChaptersOnPlayerPage).
            var assetId = Model?.AssetDetails?.Id;
            using (var tile = scope.Resolve<Portable.Repositories.ITilesDtoRepository>().FindTileFromDb(assetId ?? string.Empty))
            {
                if ((tile?.Item as IMediaFileTimeMarkerTile)?.MediaFileTimeMarkers?.Any(m => m.TimeMarkers.Any(t => t.Type == MarkerType.Chapter)) == true)
                {
                    items.Add(new Dordenor.Sdk.Abstractions.Models.ContextMenuItem { Name = strings.Format("sdk.chaptersTitle"), ActionAsync = () => popups.OpenPopupAsync("ChaptersOnPlayer", assetId) });
                }
            }

            scope.ResolveOptional<IContextMenuService>()?.ShowContextMenu(anchor, items.ToArray());
        }

        private Task ShowMessageAsync(string messageCodename)
        {
            if (Model != null)
            {
                Model.MessageCodename = messageCodename;
                Model.IsMessageVisible = true;
            }

            return Task.CompletedTask;
        }

        private StreamType StreamTypeOfModel() => Model?.VideoType == VideoType.Live ? StreamType.Live : StreamType.Vod;
    }
}
