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
        const string LogIn = Tests.Start.StartTests.LogInAsAnna;

        [Fact]
        public void ARowsPlayOnNowOnTv_PlaysItsChannelLive_AndAGuestIsAskedToLogIn()
        {
            var screens = StartTests.RunHost(LogIn + "tap 8\nwait === NowOnTvPage\ntap 4\nwait [player] media item\nwait WindowedPlayerPage\nquit\n");

            var played = screens.Substring(screens.LastIndexOf("> tap 4\n", StringComparison.Ordinal));
            Assert.Contains("[player] media item: http://media.example/live/news24/manifest.mpd?session=1-", played);
            Assert.Contains("=== AssetPortraitPage ===", played);
            Assert.Contains("--- WindowedPlayerPage ---", played);

            // A guest on the first programme's page ([15] on the home) is shown its play ([1]) and sent to log in too; on yesterday's
            // first programme of Kids Fun (no catch-up) it is told the programme can't be played and shown no play ([1] is SHARE).
            var guest = StartTests.RunHost($"wait Top picks\ntap 45\nwait TvGuideByChannelsPage\ntype 1 {DateTime.Now.AddDays(-1):yyyy-MM-dd}\ntap 8\nwait SHARE\nback\nback\n"
                + "wait Top picks\ntap 15\nwait SHARE\ntap 1\nwait LoginPage\nback\nwait SHARE\nback\nwait Top picks\ntap 7\nwait === NowOnTvPage\ntap 4\nwait LoginPage\nquit\n");
            Assert.DoesNotContain("can't be played", Tests.Home.HomeHost.After(guest, "tap 15"));
            Assert.Contains("This programme can't be played.\n[1] ", Tests.Home.HomeHost.After(guest, "tap 8"));
            Assert.Contains("=== Log in · LoginPage ===", Tests.Home.HomeHost.After(guest, "tap 1"));

            var refused = guest.Substring(guest.LastIndexOf("> tap 4\n", StringComparison.Ordinal));
            Assert.Contains("=== Log in · LoginPage ===", refused);
            Assert.DoesNotContain("[player] media item", refused);
        }

        /// <summary>
        /// Zapping: the guide over the live player lists what is on each channel (in start
        /// order, so the second row's channel is read from the screen); its play switches the
        /// player to that channel's live stream, and the player's details name it.
        /// </summary>
        [Fact]
        public void TheGuideOverTheLivePlayer_ZapsToTheChannelOfTheRowPlayed()
        {
            var screens = StartTests.RunHost(LogIn + "tap 8\nwait === NowOnTvPage\ntap 4\nwait WindowedPlayerPage\ntap 8\nwait TV guide\ntap 13\nwait (PlaySectionControl)\n"
                + "tap 9\ntap 14\nwait More info\ntap 20\nwait PlayerAssetDetailsPage\nquit\n");

            var zapped = screens.Substring(screens.LastIndexOf("> tap 9\n", StringComparison.Ordinal));
            var guide = screens.Substring(0, screens.Length - zapped.Length);
            var row = System.Text.RegularExpressions.Regex.Match(guide.Substring(guide.LastIndexOf("=== popup TvGuideOnPlayerPage ===", StringComparison.Ordinal)), @"\n  \[7\] \[8\] (.+?) · ").Groups[1].Value;
            var codename = new System.Collections.Generic.Dictionary<string, string> { ["News 24"] = "news24", ["Cinema One"] = "cinema-one", ["Kids Fun"] = "kids-fun" }[row];
            Assert.Contains("[player] media item: http://media.example/live/" + codename + "/manifest.mpd?session=", zapped);
            Assert.Contains(" on " + row + ".", zapped.Substring(zapped.LastIndexOf("=== popup PlayerAssetDetailsPage ===", StringComparison.Ordinal)));
        }
    }
}
