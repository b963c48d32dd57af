// The title jobs as the host runs them from the home (the README command's way): each test is one
// run of the app on the host against the server stand-in, reading the screens it prints.
using System;
using Tests.Start;
using Xunit;

namespace Tests.Titles
{
    public class TitlesJobsTests
    {
        /// <summary>
        /// Script lines that sign in as anna, placed before a test's own commands.
        /// </summary>
        const string LogIn = Tests.Start.StartTests.LogInAsAnna;

        /// <summary>
        /// The run echoes each command as "&gt; command". This returns the output from the last
        /// echo onward, so when a command is given twice, only what follows its second use is
        /// searched. The assert fails with the whole run printed if the command never ran.
        /// </summary>
        static string After(string screens, string command)
        {
            var at = screens.LastIndexOf("> " + command, StringComparison.Ordinal);
            Assert.True(at >= 0, screens);
            return screens.Substring(at);
        }

        [Fact]
        public void ACatalogueTileOpensTheTitlesPageWithItsDescriptionAndButtons()
        {
            // Each "tap N" presses the element printed as [N] on the current screen. Each "wait"
            // line holds the script until its text is printed.
            var screens = StartTests.RunHost("wait Top picks\ntap 3\nwait Long Road\ntap 15\nwait brothers\nquit\n");

            var page = After(screens, "tap 15");
            Assert.Contains("AssetPortraitPage", page);
            Assert.Contains("The Long Road", page);
            Assert.Contains("Two brothers cross the country to bury their father.", page);
            Assert.Contains("SHARE", page);
        }

        [Fact]
        public void ASignedInUserMarksAChannelFavouriteFromItsScheduleAndUnmarksIt()
        {
            // [11] is the guide's channel selector, [2] the first channel by name, [1] the schedule's favourite
            // icon; the icon's change prints nothing, so the run waits for the toast.
            const string Schedule = "tap 2\nwait date\ntap 11\nwait ChannelsListAndroidPage\ntap 2\nwait TvGuideByChannelsPage\ntap 1\nwait favourites.\n";
            // The schedule is run twice. The first press of the favourite icon adds the channel;
            // the second, after tap 5 has led back to Cinema One, removes it.
            var screens = StartTests.RunHost(LogIn + Schedule + "back\nwait date\ntap 5\nwait Cinema One\n" + Schedule + "quit\n");

            Assert.Contains("=== Cinema One · TvGuideByChannelsPage ===", screens);
            Assert.Contains("Channel added to favourites.", screens);
            // Taking only the output after tap 5 limits the removal check to the second pass.
            Assert.Contains("Cinema One", After(screens, "tap 5"));
            Assert.Contains("Channel removed from favourites.", After(screens, "tap 5"));
        }

        [Fact]
        public void ASeriesShowsItsFirstSeasonsEpisodesAndTheSeasonChosen()
        {
            // tap 4 is used twice: first on the season entry [4], then on option [4] in the list
            // that follows, which is season 2.
            var screens = StartTests.RunHost("wait Top picks\ntap 29\nwait Low Tide\ntap 4\nwait season 2\ntap 4\nwait Lighthouse\nquit\n");

            var series = After(screens, "tap 29");
            Assert.Contains("A fishing town and its secrets.", series);
            Assert.Contains("[4] Harbour Lights – season 1", series);
            Assert.Contains("1. The Storm", series);
            Assert.Contains("3. Low Tide", series);
            // This is checked against the whole run, because the option list is printed between
            // the two tap 4 commands, before the part After returns.
            Assert.Contains("[4] ○ · Harbour Lights – season 2", screens);
            var second = After(screens, "tap 4");
            Assert.Contains("2. The Lighthouse", second);
            // After the switch, the list holds season 2 only, so season 1's "Low Tide" is gone.
            Assert.DoesNotContain("Low Tide", second);
        }

        [Fact]
        public void SearchShowsGroupsOpensAGroupsFullListAndSaysWhenNothingMatches()
        {
            // "type N text" types into element [N]. After going back, typing "xyzzy" into the same
            // field replaces the results.
            var screens = StartTests.RunHost("wait Top picks\ntap 5\nwait search\ntype 1 news\nwait Late Debate\ntap 10\nwait SearchConcreteGroupProgramsPage\nback\nwait Late Debate\ntype 1 xyzzy\nwait Nothing matches\nquit\n");

            var results = After(screens, "type 1 news");
            Assert.Contains("Channels (1)", results);
            Assert.Contains("News 24", results);
            Assert.Contains("TV programmes", results);
            Assert.Contains("SearchConcreteGroupProgramsPage", After(screens, "tap 10"));
            Assert.Contains("Nothing matches your search.", After(screens, "type 1 xyzzy"));
        }

        [Fact]
        public void TheFavouritesSearchIconOpensTheSearchWhereATagSearchesItsCategory()
        {
            // tap 5 is used twice. The first opens the favourites page, and After picks the
            // second, the tap on the tag.
            var screens = StartTests.RunHost(LogIn + "tap 5\nwait FavoritesPage\ntap 10\nwait search\ntype 1 lights\nwait Films\ntap 5\nwait Laugh Out Loud\nquit\n");

            Assert.Contains("SearchAndroidPage", After(screens, "tap 10"));
            var tagged = After(screens, "tap 5");
            Assert.Contains("[1] search : #comedy", tagged);
            Assert.Contains("City Lights 2", tagged);
            // The "lights" search showed Harbour Lights before the tag was tapped, so only the
            // output from the last print of the "#comedy" field is checked.
            Assert.DoesNotContain("Harbour Lights", tagged.Substring(tagged.LastIndexOf("[1] search : #comedy", StringComparison.Ordinal)));
        }

        [Fact]
        public void TheCatalogueFilterKeepsOneGenre()
        {
            var screens = StartTests.RunHost("wait Top picks\ntap 3\nwait Long Road\ntap 9\nwait Comedy\ntap 4\nwait [13] Laugh Out Loud\nquit\n");

            Assert.Contains("Midnight Train", After(screens, "tap 3"));
            var filtered = After(screens, "tap 4");
            Assert.Contains("Laugh Out Loud", filtered);
            // The list last shown (the old one may show a moment after the genre is picked).
            Assert.DoesNotContain("Midnight Train", filtered.Substring(filtered.LastIndexOf("(SortIconId)", StringComparison.Ordinal)));
        }

        [Fact]
        public void TheCatalogueSortPutsTheTitlesInTheOrderChosen()
        {
            var screens = StartTests.RunHost("wait Top picks\ntap 3\nwait Long Road\ntap 11\nwait SortSelectPage\ntap 2\nwait [12] After Dark\nquit\n");

            // Before sorting, positions 12 to 14 hold the catalogue's own order. The output after
            // tap 3 spans the rest of the run, so this order only has to be printed once.
            Assert.Contains("[12] City Lights 2\n  [13] Midnight Train\n  [14] Laugh Out Loud", After(screens, "tap 3"));
            Assert.Contains("○ · A to Z", After(screens, "tap 11"));
            // A to Z, chosen with tap 2 on the sort page, renumbers the five titles from [12] in
            // alphabetical order.
            Assert.Contains("[12] After Dark\n  [13] City Lights 2\n  [14] Laugh Out Loud\n  [15] Midnight Train\n  [16] The Long Road", After(screens, "tap 2"));
        }

        [Fact]
        public void APickerClosedByItsCloseButtonByBackOrByTheChosenOptionOpensAgain()
        {
            // Each picker is closed in a different way and then opened again, to show it still
            // opens after each kind of close.
            var screens = StartTests.RunHost("wait Top picks\ntap 3\nwait Long Road\ntap 9\nwait Comedy\ntap 1\nwait VodsPage\ntap 9\nwait Comedy\nback\nwait VodsPage\n"
                + "tap 11\nwait SortSelectPage\nback\nwait VodsPage\ntap 11\nwait SortSelectPage\ntap 1\nwait VodsPage\ntap 11\nwait SortSelectPage\nquit\n");

            Assert.Contains("FilterSelectPage", After(screens, "tap 9"));
            // No toast is printed anywhere in the run.
            Assert.DoesNotContain("[toast]", screens);
            // The newline in "tap 1\n" stops this from matching "> tap 11". That echo comes later
            // and would otherwise be the last match found.
            Assert.Contains("=== VodsPage ===", After(screens, "tap 1\n"));
            Assert.Contains("SortSelectPage", After(screens, "tap 11"));
        }

        [Fact]
        public void AGuestWatchesAFreeTitlesTrailerAndExtraThenTheTitleAndOpensATitleItSuggests()
        {
            // The player prints what it plays at once (no wait): the trailer's button is off while it plays.
            var screens = StartTests.RunHost("wait Top picks\ntap 3\nwait Long Road\ntap 15\nwait Behind the scenes\ntap 2\nwait (disabled)\ntap 8\ntap 1\ntap 11\nwait failed comedian\nquit\n");

            // After tap 2, the player prints the trailer as its media item. tap 8 plays an extra
            // and tap 1 the title itself, each printed straight after its tap.
            Assert.Contains("[player] media item: http://media.example/vod/the-long-road/trailer-1/manifest.mpd", After(screens, "tap 2"));
            Assert.Contains("[player] media item: http://media.example/vod/the-long-road/extra-2/manifest.mpd", After(screens, "tap 8"));
            Assert.Contains("[player] media item: http://media.example/vod/the-long-road/manifest.mpd", After(screens, "tap 1\n"));
            // A guest playing a free title is never sent to the log-in page.
            Assert.DoesNotContain("LoginPage", screens);
            Assert.Contains("A failed comedian gets one last chance on stage.", After(screens, "tap 11"));
        }

        [Fact]
        public void AGuestPlaysAnEpisodeFromTheSeriesPage()
        {
            var screens = StartTests.RunHost("wait Top picks\ntap 29\nwait Low Tide\ntap 9\nwait [player] media item\nquit\n");

            Assert.Contains("[player] media item: http://media.example/vod/harbour-lights-s1e2/manifest.mpd", After(screens, "tap 9"));
        }

        [Fact]
        public void ASignedInUserRemovesATitleOnTheirListAddsAnotherSeesItThereAndRemovesIt()
        {
            // [35] is Sea Stories in Top picks: on anna's list, so its page offers to remove it.
            var screens = StartTests.RunHost(LogIn + "tap 35\nwait REMOVE FROM\ntap 2\nwait from favourites.\nback\nwait My list\n"
                + "tap 3\nwait Midnight\ntap 14\nwait 9.99 EUR\ntap 2\nwait to favourites.\nback\nwait Midnight\ntap 5\nwait Midnight\ntap 12\nwait 9.99 EUR\ntap 2\nwait from favourites.\nback\nwait FavoritesPage\nquit\n");

            // The title is already on anna's list, so its page offers removal. Midnight Train is
            // then added, found on the favourites page after tap 5, opened there with tap 12, and
            // removed.
            Assert.Contains("REMOVE FROM FAVOURITES", Tests.Home.HomeHost.After(screens, "tap 35"));
            Assert.Contains("Sea Stories removed from favourites.", screens);
            Assert.Contains("Midnight Train added to favourites.", screens);
            Assert.Contains("Midnight Train", After(screens, "tap 5"));
            Assert.Contains("Midnight Train removed from favourites.", screens);
        }
    }
}
