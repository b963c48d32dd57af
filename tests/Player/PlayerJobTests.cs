/*
 * Runs the player end to end through the PlayerApp fixture: each test stores an asset and plays
 * it, then taps what is rendered, either a label or an element's type, and reads a text dump of
 * the screen. The device's selected tracks and current media item show what the player did, and
 * the player scope shows whether the player is still open. Screen checks wait, with a time limit,
 * for the dump to satisfy a condition. Player events are raised through IPlayerEventFactory and
 * layer states are read from IPlayerLayerContainer.
 */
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
    /// The player's jobs, through the program as 001 joins it: the asset's stream
    /// is acquired from the backend stand-in and played on the ExoPlayer stand-in, the player's
    /// control page shows over the app, its options open the track popups and the player changes
    /// form.
    /// </summary>
    [Collection("Player")]
    public class PlayerJobTests
    {
        private readonly PlayerApp app;

        /// <summary>
        /// Injected by xUnit, which creates the fixture once and passes the same instance to each
        /// test that takes it.
        /// </summary>
        public PlayerJobTests(PlayerApp app) => this.app = app;

        /// <summary>
        /// Builds a playable VOD whose Id is "vod-" plus the codename, so "little-bear" becomes
        /// "vod-little-bear"; the rights and region flags are always set, so any refusal does not
        /// come from them.
        /// </summary>
        private static AssetLiveData Vod(string codename) => new AssetLiveData
        {
            Id = "vod-" + codename, Codename = codename, Title = codename, AssetType = AssetType.Vod, CanPlay = true, IsAllowedInRegion = true,
        };

        /// <summary>A programme of News 24 on air now.</summary>
        private static AssetLiveData OnAir(string codename) => new AssetLiveData
        {
            Id = "prg-" + codename, Codename = codename, Title = "World Report", AssetType = AssetType.EpgLive, CanPlay = true, IsAllowedInRegion = true,
            Start = DateTimeOffset.Now.AddMinutes(-10), Stop = DateTimeOffset.Now.AddMinutes(20), ChannelLiveData = new ChannelLiveData { Id = 1, Codename = "news24" },
        };

        [Fact]
        public void TheGuideOverTheLivePlayer_ListsWhatIsOnNowOnEachChannel_AndCloses()
        {
            // Store's result is what Play takes, so an asset is stored before it is played.
            app.Play(app.Store(OnAir("guide-now")));

            // The options control is found by its element type, not by a text, and the option is
            // then chosen by its label.
            app.Tap("(IconWithLabelControl)");
            app.Tap("TV guide");
            // Waits until a channel of the guide appears, so the rows have loaded and not just the
            // popup.
            var guide = Host.Screen.WaitFor(s => s.Contains("Cinema One"), TimeSpan.FromSeconds(10));
            Assert.Contains("=== popup TvGuideOnPlayerPage ===", guide);
            // Each channel's line starts with its name followed by a middle dot.
            Assert.Contains("News 24 · ", guide);
            Assert.Contains("Kids Fun · ", guide);

            app.Tap("button \"Close\"");
            // Waits up to five seconds for the popup to leave the screen dump.
            Assert.DoesNotContain("TvGuideOnPlayerPage", Host.Screen.WaitFor(s => !s.Contains("TvGuideOnPlayerPage"), TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void MoreInfoOverThePlayer_ShowsTheTitlesDetails_AndCloses()
        {
            // Carries a description and TitleWithSubtitle, which the details popup is expected to
            // show.
            app.Play(app.Store(new AssetLiveData
            {
                Id = "vod-sea-stories-info", Codename = "sea-stories", Title = "Sea Stories", Description = "Fishermen tell their tales.", AssetType = AssetType.Vod,
                CanPlay = true, IsAllowedInRegion = true, TitleWithSubtitle = "Sea Stories",
            }));

            app.Tap("(IconWithLabelControl)");
            app.Tap("More info");
            var details = Host.Screen.WaitFor(s => s.Contains("PlayerAssetDetailsPage"), TimeSpan.FromSeconds(10));
            Assert.Contains("=== popup PlayerAssetDetailsPage ===", details);
            // The newline makes sure the title appears as a line of its own.
            Assert.Contains("Sea Stories\n", details);
            Assert.Contains("Fishermen tell their tales.", details);

            // Tapping the BoxView labelled with index 1 is expected to close the details popup.
            app.Tap("[1] (BoxView)");
            Assert.DoesNotContain("PlayerAssetDetailsPage", Host.Screen.WaitFor(s => !s.Contains("PlayerAssetDetailsPage"), TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void ATitleWithoutRights_IsNotPlayed_AndTheViewerIsTold()
        {
            app.Play(app.Store(Vod("midnight-train")));

            // The null-conditional lets this pass both when no device exists and when the device
            // has no current media item.
            Assert.Null(app.Device?.CurrentMediaItem);
            var screen = app.Screen();
            Assert.Contains("--- dialog ---", screen);
            // The refusal text ends with its error code in parentheses.
            Assert.Contains("You have no rights to watch this title. Buy it to watch it. (9504)", screen);
            app.Tap("OK");
            // After the dialog is dismissed, the player scope is no longer live.
            Assert.False(app.Players.PlayerScopeIsLife);
        }

        [Fact]
        public void TheOptionsOpenTheTrackPopups_AndAChoiceChangesThePlayersTrack()
        {
            app.Play(app.Store(Vod("little-bear")));

            // Each track popup is reached again through the options control.
            app.Tap("(IconWithLabelControl)");
            var audio = app.Tap("Audio");
            Assert.Contains("AudioSelectPage", audio);
            Assert.Contains("English", audio);
            app.Tap("português");
            // "português" is expected to be the audio track at index 1.
            Assert.Equal(1, app.Device.SelectedAudio);

            app.Tap("(IconWithLabelControl)");
            var quality = app.Tap("Quality");
            Assert.Contains("Automatic", quality);
            app.Tap("720p");
            // The selected video index is looked up in VideoHeights to confirm that the 720p
            // choice reached the device.
            Assert.Equal(720, app.Device.VideoHeights[app.Device.SelectedVideo]);

            app.Tap("(IconWithLabelControl)");
            Assert.Contains("SubtitleSelectPage", app.Tap("Subtitles"));
            app.Tap("English");
            // The English subtitles are the text track at index 0.
            Assert.Equal(0, app.Device.SelectedText);
        }

        /// <summary>
        /// The floating player's touch table, through its layer's touch listener: a nudge that is neither a tap
        /// nor a swipe leaves it floating; a swipe right (FloatingHiddenRight) closes the player.
        /// </summary>
        [Fact]
        public void OnTheFloatingPlayer_ANudgeDoesNothing_AndASwipeRightClosesIt()
        {
            app.Play(app.Store(Vod("the-long-road")));
            var container = app.Players.Resolve<IPlayerLayerContainer>();
            // The player is switched to Floating first, so the touches go to the floating controls
            // layer.
            app.Run(() => container.SetTransformAsync("Floating"));
            var view = ((VellaTix.Sdk.XF.Droid.Player.PlayerViewLayer)container.PlayerLayersDictionary["FloatingControls"]).View;
            // Sends Down at x 100, then Move and Up at 100 + dx, with y held at 100; the
            // half-second pause inside the same run lets the reaction settle before the asserts.
            void Swipe(float dx) => app.Run(async () =>
            {
                foreach (var (action, x) in new[] { (Android.Views.MotionEventActions.Down, 0f), (Android.Views.MotionEventActions.Move, dx), (Android.Views.MotionEventActions.Up, dx) })
                    view.DispatchTouch(new Android.Views.MotionEvent(action, 100 + x, 100));
                await System.Threading.Tasks.Task.Delay(500);
            });

            // A 10-pixel move is neither a tap nor a swipe, so the state stays Floating.
            Swipe(10);
            Assert.Equal("Floating", container.CurrentPlayerState);
            // A 200-pixel move to the right counts as a swipe right and closes the player.
            Swipe(200);
            Assert.False(app.Players.PlayerScopeIsLife);
        }

        [Fact]
        public void TurningThePhone_MakesThePlayerFullscreen_AndBackMakesItWindowedAgain()
        {
            app.Play(app.Store(Vod("sea-stories")));
            var container = app.Players.Resolve<IPlayerLayerContainer>();

            // A landscape orientation event moves the player into the Fullscreen state and page.
            app.Run(() => app.Container.Resolve<IPlayerEventFactory>().ExecuteAsync("OnLandscapeOrientation"));
            Assert.Equal("Fullscreen", container.CurrentPlayerState);
            Assert.Contains("--- FullscreenPlayerPage ---", app.Screen());

            // Back on the asset page (BasePlayerAssetPage) while the player is fullscreen.
            app.Run(() => app.Container.Resolve<IPlayerEventFactory>().ExecuteAsync("OnBackButtonPressed", "AssetPortraitPage"));
            // Back from fullscreen returns the player to the Window state and its page.
            Assert.Equal("Window", container.CurrentPlayerState);
            Assert.Contains("--- WindowedPlayerPage ---", app.Screen());
        }
    }
}
