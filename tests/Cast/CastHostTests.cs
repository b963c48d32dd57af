using System;
using Tests.Player;
using Tests.Start;
using Xunit;

namespace Tests.Cast
{
    /// <summary>
    /// Casting run from Alrito Play's start in the host as a user does it: signed in
    /// as anna, a title plays (a second at least: the player frees the orientation once it shows), the
    /// phone is turned, the fullscreen player's cast button chooses the stand-in device, which plays the
    /// title; the title's page then picks the device's audio track.
    /// </summary>
    public class CastHostTests
    {
        [Fact]
        public void TurningThePhone_ThenTheCastButton_SendsThePlayingTitleToTheDevice_AndItsAudioTrackFollows()
        {
            var screens = StartTests.RunHost(PlayerHostTests.Catalogue + "tap 16\nwait Two brothers\ntap 1\nwait [player] media item\nwait WindowedPlayerPage\nrotate\nwait FullscreenPlayerPage\n"
                + "tap 25\nwait Cast to\ntap 29\nwait Settings\ntap 2\nwait Subtitles\ntap 22\nwait português\ntap 2\nwait LIKE IT\nrotate\nquit\n");

            var turned = screens.Substring(screens.IndexOf("> rotate\n", StringComparison.Ordinal));
            Assert.Contains("--- FullscreenPlayerPage ---", turned);
            Assert.Contains("[25] (tap)", turned);
            Assert.Contains("Cast to\n[29] button \"Living Room TV\"", PlayerHostTests.After(screens, "tap 25"));
            Assert.Contains("[cast] Living Room TV plays: The Long Road http://media.example/vod/the-long-road/manifest.mpd?session=", PlayerHostTests.After(screens, "tap 29"));
            Assert.Contains("[cast] audio track: pt", PlayerHostTests.After(screens, "tap 2"));
            // While casting, the app holds the phone in portrait.
            Assert.Contains("(the app holds the screen portrait)", PlayerHostTests.After(screens, "rotate"));
        }
    }
}
