/*
 * Drives one ExoPlayer instance for a player scope and reports back to the scope's player service.
 * Starting a stream creates the player once, attaches it to the lazily built stream layer's
 * PlayerView, loads and prepares the URL, seeks, applies the remembered volume and plays. It then
 * reports the tracks, the qualities, readiness and the Playing state, in that order. DestroyAsync
 * releases the player, so the next start creates a new one; the other calls do nothing while no
 * player exists. Times cross this boundary in seconds, while ExoPlayer works in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.UI;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Droid.Services;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// The native player of one player scope: ExoPlayer plays the stream in the stream layer's
    /// PlayerView and reports its tracks and state back to the scope's IPlayerService. It also
    /// keeps the playback notification (IPlaybackNotification) and the stream layer
    /// (IPlayerStreamLayer).
    /// </summary>
    public class DroidPlayerLogic : IPlayerLogic, IPlaybackNotification, IPlayerStreamLayer
    {
        /// <summary>
        /// Resolved on first use in StartAsync, not at construction.
        /// </summary>
        private readonly Lazy<IPlayerService> playerService;
        private readonly IDroidMediaPlaybackForegroundService foregroundService;
        private SimpleExoPlayer player;
        private PlayerViewLayer streamLayer;
        /// <summary>
        /// Remembered apart from the player, so a mute set with no player, or before a new one is
        /// built, is applied when StartAsync runs.
        /// </summary>
        private float volume = 1f;

        public DroidPlayerLogic(Lazy<IPlayerService> playerService, IDroidMediaPlaybackForegroundService foregroundService)
        {
            this.playerService = playerService;
            this.foregroundService = foregroundService;
        }

        public PlaybackData PlaybackData { get; set; }

        /// <summary>
        /// Set here only by Pause, Resume, StopAsync and DestroyAsync; StartAsync leaves it as it
        /// is.
        /// </summary>
        public bool IsPlaying { get; set; }

        public bool IsPlayingAd => player?.IsPlayingAd == true;

        public bool IsPlaybackNotificationEnabled { get; set; }

        /// <summary>The license the current stream was opened with (null for a clear stream).</summary>
        public string LicenseUrl { get; private set; }

        public Task PlayAsync(string url, StreamType streamType, TimeSpan? startPosition)
            => StartAsync(url, null, startPosition);

        public Task PlayDrmAsync(string url, DrmSystemType type, string videoLicenseUrl, string videoCustomData, StreamType streamType, TimeSpan? startPosition)
            => StartAsync(url, videoLicenseUrl, startPosition);

        private async Task StartAsync(string url, string licenseUrl, TimeSpan? startPosition)
        {
            // The existing player is reused across streams until DestroyAsync clears it.
            player ??= new SimpleExoPlayer(Xamarin.Essentials.Platform.AppContext);
            ((PlayerView)((PlayerViewLayer)GetStreamLayer()).View).Player = player;
            LicenseUrl = licenseUrl;
            player.SetMediaItem(MediaItem.FromUri(url));
            player.Prepare();
            if (startPosition.HasValue)
            {
                // The seek follows Prepare, and the milliseconds are truncated to a long, so 90.5
                // s becomes 90500.
                player.SeekTo((long)startPosition.Value.TotalMilliseconds);
            }

            player.Volume = volume;
            player.Play();

            // Prepared: the stream's tracks and qualities are known and it plays.
            var service = playerService.Value;
            // Each start reports in this fixed order: tracks, qualities, ready, then the Playing
            // state.
            service.OnTracksLoaded(player.TextLanguages, player.AudioLanguages);
            service.OnQualitiesLoaded(player.VideoHeights.Select((h, i) => new QualityModel { Index = i, Height = h }).ToList());
            service.OnReadyToPlay();
            await service.OnPlayerStateChangedAsync(PlayerState.Playing).ConfigureAwait(false);
        }

        public void Pause()
        {
            player?.Pause();
            IsPlaying = false;
        }

        public void Resume()
        {
            player?.Play();
            // IsPlaying stays false when there is no player to resume.
            IsPlaying = player != null;
        }

        public Task StopAsync()
        {
            player?.Stop();
            IsPlaying = false;
            return Task.CompletedTask;
        }

        public void Mute() => SetVolume(0f);

        public void Unmute() => SetVolume(1f);

        private void SetVolume(float value)
        {
            volume = value;
            if (player != null)
            {
                player.Volume = value;
            }
        }

        public Task DestroyAsync()
        {
            player?.Release();
            // Cleared so that a later start builds a new player; the stream layer and the volume
            // are kept.
            player = null;
            IsPlaying = false;
            if (IsPlaybackNotificationEnabled)
            {
                // The foreground service is stopped only when notifications are enabled, which
                // mirrors SetupPlaybackNotification.
                foregroundService.Stop();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Buffered progress reports the play position itself.
        /// </summary>
        public long GetBufferedProgress() => GetProgress();

        // Progress and duration are in seconds, as the player model and timeshift read them;
        // ExoPlayer counts milliseconds.
        public long GetDuration() => player == null || player.Duration == C.TimeUnset ? 0 : player.Duration / 1000;

        /// <summary>
        /// Integer division drops the fraction, so 2999 ms reads as 2 s; with no player the result
        /// is 0.
        /// </summary>
        public long GetProgress() => (player?.CurrentPosition ?? 0) / 1000;

        public long GetProgressForLive() => GetProgress();

        public long GetSuggestedPresentationDelay() => 0;

        public void SelectSubtitles(int index) => player?.SelectText(index);

        /// <summary>
        /// -1 is the index this class passes when no subtitles should show, and
        /// SelectAutomaticQuality passes it for automatic video.
        /// </summary>
        public void HideSubtitles() => player?.SelectText(-1);

        public void SelectAudioTrack(int index) => player?.SelectAudio(index);

        public void SelectAudioTrack(string languageKey)
        {
            // With no player or an unknown key the index is -1 and nothing is selected.
            var index = player?.AudioLanguages.IndexOf(languageKey) ?? -1;
            if (index >= 0)
            {
                player.SelectAudio(index);
            }
        }

        public void SelectQuality(int index) => player?.SelectVideo(index);

        public Dictionary<int, bool> GetSupportedQualities()
            => player?.VideoHeights.Select((h, i) => i).ToDictionary(i => i, i => true) ?? new Dictionary<int, bool>();

        public void SelectAutomaticQuality() => player?.SelectVideo(-1);

        /// <summary>
        /// Converts seconds to milliseconds, so 12.5 becomes 12500.
        /// </summary>
        public void SetProgress(float time) => player?.SeekTo((long)(time * 1000));

        public void SkipAd()
        {
            if (player != null)
            {
                player.IsPlayingAd = false;
            }
        }

        public object GetPlayer() => player;

        public void SetupPlaybackNotification(string contentTitle)
        {
            if (IsPlaybackNotificationEnabled)
            {
                foregroundService.Start();
            }
        }

        public IPlayerViewLayer GetStreamLayer()
            => streamLayer ??= new PlayerViewLayer(new PlayerView(Xamarin.Essentials.Platform.CurrentActivity));

        public void OnSizeChanged(string currentPlayerState)
        {
        }
    }
}
