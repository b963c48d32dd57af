using System;
using System.IO;
using Tests.Start;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// Play from a title's page, run from Alrito Play's start in the host as a user does it (signed
    /// in as anna, the catalogue tab): a free title plays and its chapters seek, an adult one asks
    /// for the PIN first, one without rights offers its product instead of Play; past the playback
    /// limit the player asks for the PIN.
    /// </summary>
    public class PlayerHostTests
    {
        internal const string Catalogue = StartTests.LogInAsAnna + "tap 3\nwait After Dark\n";

        /// <summary>What the host printed from the last time the command was typed.</summary>
        internal static string After(string screens, string command) => screens.Substring(screens.LastIndexOf("> " + command + "\n", StringComparison.Ordinal));

        [Fact]
        public void PlayOnAFreeTitlesPage_PlaysTheServedStreamUnderTheWindowedPlayer()
        {
            var screens = StartTests.RunHost(Catalogue + "tap 15\nwait failed comedian\ntap 1\nwait [player] media item\nwait 00:00 · 1:30:00\nquit\n");

            var played = After(screens, "tap 1");
            Assert.Contains("[player] media item: http://media.example/vod/laugh-out-loud/manifest.mpd?session=", played);
            Assert.Contains("Laugh Out Loud", played);
            Assert.Contains("--- WindowedPlayerPage ---", played);
            Assert.Contains("00:00 · 1:30:00", played);
        }

        /// <summary>
        /// Continue watching: the player's CAP pings (every 2 s here) keep the position, so a title played shows in
        /// the home's row with its bar, and a title watched before resumes where it was left (The Long Road: 30:00).
        /// </summary>
        [Fact]
        public void ATitlePlayed_ShowsInContinueWatching_AndATitleWatchedBefore_ResumesWhereItWasLeft()
        {
            var screens = StartTests.RunHost(StartTests.LogInAsAnna + "tap 37\nwait LIKE IT\ntap 1\nwait 00:06\nback\nwait (progress 0%)\ntap 58\ntap 29\nwait Two brothers\ntap 1\nwait · 1:12:0\nquit\n",
                data: s => s.Data["Cap"]["CAPIntervalSeconds"] = 2);

            var home = After(screens, "back");
            Assert.Matches(@"Continue watching · .*\n(.*\n)*?\s+\[\d+\] Laugh Out Loud\n\s+\(progress 0%\)\n(.*\n)*?.*Top picks", home);
            Assert.Contains("[player] media item: http://media.example/vod/the-long-road/manifest.mpd", After(screens, "tap 1"));
            Assert.Matches(@"\[20\] 30:0\d · 1:12:0\d", After(screens, "tap 1"));
        }

        [Fact]
        public void ThePlayersChapters_ListTheTitlesChapters_AndOneTappedSeeksToIt()
        {
            var screens = StartTests.RunHost(Catalogue + "tap 15\nwait failed comedian\ntap 1\nwait WindowedPlayerPage\ntap 14\nwait Chapters\ntap 20\nwait Backstage\ntap 6\nwait 25:00 · 1:05:00\nquit\n");

            var chapters = After(screens, "tap 20");
            Assert.Contains("=== popup ChaptersOnPlayerPage ===", chapters);
            Assert.Contains("[5] [6] 25:00 · Backstage", chapters);
            Assert.Contains("1:05:00 · On stage", chapters);
            Assert.Contains("[9] 25:00 · 1:05:00", After(screens, "tap 6"));
        }

        /// <summary>
        /// The player's forms on a phone: a tap on the player hides its bars, turned it goes fullscreen (the bars still
        /// hidden) and a tap there shows them again; its ↘ makes it windowed again; back leaves it floating over the
        /// catalogue, a tap on it brings the title's page back with the windowed player, and its ✕ closes it.
        /// </summary>
        [Fact]
        public void TheFullscreensWindowedButton_AndATapOnTheFloatingPlayer_BringTheWindowedPlayerBack()
        {
            var screens = StartTests.RunHost(Catalogue + "tap 15\nwait failed comedian\ntap 1\nwait WindowedPlayerPage\ntap 13\nwait (Grid)\nrotate\nwait FullscreenPlayerPage\n"
                + "tap 13\nwait ↘\ntap 15\nwait WindowedPlayerPage\n"
                + "back\nwait FloatingPlayerPage\ntap 18\nwait WindowedPlayerPage\nback\nwait FloatingPlayerPage\ntap 20\nquit\n");

            var hidden = screens.Substring(screens.IndexOf("> tap 13\n", StringComparison.Ordinal));
            Assert.Contains("--- WindowedPlayerPage ---\n[13] (Grid)\n> rotate", hidden);
            Assert.DoesNotContain("↘", hidden.Substring(0, hidden.LastIndexOf("> tap 13\n", StringComparison.Ordinal)));
            Assert.Contains("[15] button \"↘\"", After(screens, "tap 13"));
            Assert.Contains("--- WindowedPlayerPage ---", After(screens, "tap 15"));
            var tapped = After(screens, "tap 18");
            Assert.Contains("=== VodsPage ===", After(screens, "back"));
            Assert.Contains("--- FloatingPlayerPage --- [18] (tap, swipe)", After(screens, "back"));
            Assert.Contains("=== AssetPortraitPage ===", tapped);
            Assert.Contains("--- WindowedPlayerPage ---", tapped);
            Assert.DoesNotContain("PlayerPage ---", After(screens, "tap 20"));
        }

        [Fact]
        public void PlayingPastThePlaybackLimit_AsksForThePin_AndRefusesAWrongOne()
        {
            // The device's app data: a 30-minute limit of which 29:58 were watched; OK in the limit's popup with no change keeps the count.
            var appData = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(appData, "preferences.json"), "{\"isWatchingLimitEnabled\":true,\"watchingLimitForDevice\":30,\"watchedTimeInSeconds\":1798}");

            var screens = StartTests.RunHost(Catalogue + "tap 7\nwait SettingsAndroidPage\ntap 9\nwait 120 min\ntap 6\nwait SettingsAndroidPage\nback\nwait After Dark\ntap 15\nwait failed comedian\ntap 1\nwait You reached\ntype 16 9999\ntap 18\nwait not valid\nquit\n", appData: appData);

            Assert.Contains("You reached your playback limit. Enter your PIN to keep watching.", After(screens, "tap 1"));
            Assert.Contains("The PIN is not valid.", After(screens, "tap 18"));
        }

        [Fact]
        public void AnAdultTitle_AsksForThePin_RefusesAWrongOne_AndPlaysAfterTheRightOne()
        {
            var screens = StartTests.RunHost(Catalogue + "tap 17\nwait night-club\ntap 1\nwait Adult content\ntype 14 9999\ntap 16\nwait not valid\ntap 14\nwait ] entry\n"
                + "type 14 8888\ntap 16\nwait not valid\ntap 14\nwait ] entry\ntype 14 1234\ntap 16\nwait [player] media item\nquit\n");

            var right = After(screens, "type 14 1234");
            var again = After(screens, "type 14 8888").Replace(right, "");
            var wrong = After(screens, "type 14 9999").Replace(again, "").Replace(right, "");
            Assert.Contains("The PIN is not valid.", wrong);
            // The same refusal is shown again for a second wrong PIN.
            Assert.Contains("The PIN is not valid.", again);
            Assert.DoesNotContain("[player] media item", wrong + again);
            Assert.Contains("[player] media item: http://media.example/vod/after-dark/manifest.mpd", After(screens, "type 14 1234"));
        }

        [Fact]
        public void ATitleWithoutRights_ShowsNoPlay_ButItsProductsPrice()
        {
            var screens = StartTests.RunHost(Catalogue + "tap 14\nwait 9.99 EUR\ntap 1\nwait Google Play is not available\nquit\n");

            var page = After(screens, "tap 14");
            Assert.Contains("You don't have access to this content.", page);
            Assert.Contains("[1] button \"9.99 EUR\"", page);
            // Store billing answers unpaid: the page shows the refusal and its buy button comes back.
            Assert.Contains("[1] button \"9.99 EUR\"\n", After(screens, "tap 1"));
            Assert.Contains("Google Play is not available.", After(screens, "tap 1"));
            Assert.DoesNotContain("[player] media item", page);
        }
    }
}
