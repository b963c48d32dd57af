using System;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// The player's jobs (jobs.md I1-I3), through the program as 001 joins it: the asset's stream
    /// is acquired from the backend stand-in and played on the ExoPlayer stand-in, the player's
    /// control page shows over the app, its options open the track popups and the player changes
    /// form.
    /// </summary>
    [Collection("Player")]
    public class PlayerJobTests
    {
        private readonly PlayerApp app;

        public PlayerJobTests(PlayerApp app) => this.app = app;

        private static AssetLiveData Vod(string codename) => new AssetLiveData
        {
            Id = "vod-" + codename, Codename = codename, Title = codename, AssetType = AssetType.Vod, CanPlay = true, IsAllowedInRegion = true,
        };

        [Fact]
        public void PlayingAVodTitle_PlaysTheStreamTheBackendServed_UnderTheWindowedControls()
        {
            app.Play(app.Store(Vod("the-long-road")));

            Assert.StartsWith("http://media.example/vod/the-long-road/manifest.mpd?session=1-", app.Device.CurrentMediaItem.Uri);
            Assert.True(app.Device.PlayWhenReady);
            Assert.Contains("--- WindowedPlayerPage ---", app.Screen());
        }

        [Fact]
        public void AProgrammeOnAir_PlaysItsChannelLive()
        {
            var now = DateTimeOffset.Now;
            app.Play(app.Store(new AssetLiveData
            {
                Id = "prg-news-now", Codename = "news-now", Title = "World Report", AssetType = AssetType.EpgLive, CanPlay = true, IsAllowedInRegion = true,
                Start = now.AddMinutes(-10), Stop = now.AddMinutes(20), ChannelLiveData = new ChannelLiveData { Id = 1, Codename = "news24" },
            }));

            var device = app.Device;
            Assert.StartsWith("http://media.example/live/news24/manifest.mpd", device.CurrentMediaItem.Uri);
        }

        [Fact]
        public void ATitleWithoutRights_IsNotPlayed_AndTheViewerIsTold()
        {
            app.Play(app.Store(Vod("midnight-train")));

            Assert.Null(app.Device?.CurrentMediaItem);
            var screen = app.Screen();
            Assert.Contains("--- dialog ---", screen);
            Assert.Contains("(9504)", screen);
            app.Tap("OK");
            Assert.False(app.Players.PlayerScopeIsLife);
        }

        [Fact]
        public void TheOptionsOpenTheTrackPopups_AndAChoiceChangesThePlayersTrack()
        {
            app.Play(app.Store(Vod("little-bear")));

            app.Tap("(IconWithLabelControl)");
            var audio = app.Tap("Audio");
            Assert.Contains("AudioSelectPage", audio);
            Assert.Contains("English", audio);
            app.Tap("português");
            Assert.Equal(1, app.Device.SelectedAudio);

            app.Tap("(IconWithLabelControl)");
            var quality = app.Tap("Quality");
            Assert.Contains("Automatic", quality);
            app.Tap("720p");
            Assert.Equal(720, app.Device.VideoHeights[app.Device.SelectedVideo]);

            app.Tap("(IconWithLabelControl)");
            Assert.Contains("SubtitleSelectPage", app.Tap("Subtitles"));
            app.Tap("English");
            Assert.Equal(0, app.Device.SelectedText);
        }

        [Fact]
        public void TurningThePhone_MakesThePlayerFullscreen_AndBackMakesItWindowedAgain()
        {
            app.Play(app.Store(Vod("sea-stories")));
            var container = app.Players.Resolve<IPlayerLayerContainer>();

            app.Run(() => app.Container.Resolve<IPlayerEventFactory>().ExecuteAsync("OnLandscapeOrientation"));
            Assert.Equal("Fullscreen", container.CurrentPlayerState);
            Assert.Contains("--- FullscreenPlayerPage ---", app.Screen());

            // Back on the asset page (BasePlayerAssetPage) while the player is fullscreen.
            app.Run(() => app.Container.Resolve<IPlayerEventFactory>().ExecuteAsync("OnBackButtonPressed", "AssetPortraitPage"));
            Assert.Equal("Window", container.CurrentPlayerState);
            Assert.Contains("--- WindowedPlayerPage ---", app.Screen());
        }
    }
}
