using System;
using Tests.Start;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// Live TV from Now on TV, run from Alrito Play's start in the host as a user does it: signed in
    /// as anna (her package holds the channels), a row's play opens the programme and plays its
    /// channel's live stream; a guest's tap is sent to log in instead.
    /// </summary>
    public class LivePlayHostTests
    {
        const string LogIn = "wait Top picks\ntap 6\nwait Log in\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\nwait I agree\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait My list\n";

        [Fact]
        public void ARowsPlayOnNowOnTv_PlaysItsChannelLive_AndAGuestIsAskedToLogIn()
        {
            var screens = StartTests.RunHost(LogIn + "tap 8\nwait === NowOnTvPage\ntap 4\nwait WindowedPlayerPage\nquit\n");

            var played = screens.Substring(screens.LastIndexOf("> tap 4\n", StringComparison.Ordinal));
            Assert.Contains("[player] media item: http://media.example/live/news24/manifest.mpd?session=1-", played);
            Assert.Contains("=== AssetPortraitPage ===", played);
            Assert.Contains("--- WindowedPlayerPage ---", played);

            var guest = StartTests.RunHost("wait Top picks\ntap 7\nwait === NowOnTvPage\ntap 4\nwait LoginPage\nquit\n");

            var refused = guest.Substring(guest.LastIndexOf("> tap 4\n", StringComparison.Ordinal));
            Assert.Contains("=== Log in · LoginPage ===", refused);
            Assert.DoesNotContain("[player] media item", refused);
        }
    }
}
