// The home jobs as the README command runs them: the host starts Alrito Play (001) against the
// server stand-in, a guest (no log-in) moves through the tabbed home, and the screens it prints
// are checked against the stand-in's data. One host run serves the jobs' tests (the app starts
// once per process).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Server;
using Tile = Server.Tile;
using Xunit;

namespace Tests.Home
{
    public sealed class HomeRun
    {
        public string Home { get; }
        public string NowOnTv { get; }
        public string TvGuide { get; }
        public string ChannelSchedule { get; }
        public string ChannelStrip { get; }
        public string ChannelList { get; }
        public string ChannelListOverSchedule { get; }
        public string[] ProgrammesNow { get; }
        public string[] ProgrammesOfTheHour { get; }
        public Tile FirstChannelOfTheHour { get; }
        public Tile FirstChannelByName { get; }
        public Tile LastChannelByName { get; }
        public Tile StripChannel { get; }
        public string[] TodayOn(Tile channel) => programmesToday.Where(p => p.Channel == channel).Select(p => p.Title).ToArray();
        private readonly Tile[] programmesToday;

        public HomeRun()
        {
            using var server = ServerHost.Start(0);
            var store = server.Store;
            var now = store.Now;
            ProgrammesNow = store.Channels.Select(ch => store.Programs.First(p => p.Channel == ch && p.Start <= now && now < p.Stop).Title).ToArray();
            var hour = new DateTimeOffset(now.LocalDateTime.Date.AddHours(now.LocalDateTime.Hour));
            var ofTheHour = store.Programs.Where(p => p.Start < hour.AddHours(1) && p.Stop > hour).OrderBy(p => p.Start).ThenBy(p => p.Channel.OrderNumber).ToList();
            ProgrammesOfTheHour = ofTheHour.Select(p => p.Title).Distinct().ToArray();
            FirstChannelOfTheHour = ofTheHour.First().Channel;
            FirstChannelByName = store.Channels.OrderBy(c => c.Title).First();
            LastChannelByName = store.Channels.OrderBy(c => c.Title).Last();
            // The schedule's channel strip lists the channels in their order; the one after the schedule's channel is tapped.
            var strip = store.Channels.OrderBy(c => c.OrderNumber).ToList();
            StripChannel = strip[(strip.IndexOf(FirstChannelOfTheHour) + 1) % strip.Count];
            var today = new DateTimeOffset(now.LocalDateTime.Date);
            programmesToday = store.Programs.Where(p => p.Start < today.AddDays(1) && p.Stop > today).ToArray();

            // On the home [13] is the Now on TV section's header ("see all"), [2] the TV guide tab; in the
            // guide (24 hours from [12], each twice) [62] is the first programme's channel logo, in its schedule [4] the
            // strip's first channel, [10] the guide's channel selector, and in the channel list [2] the first channel; over
            // that schedule its channel selector [2] opens the list again, where the last channel is picked.
            var screens = HomeHost.Run(server, $"wait Kids Fun\ntap 13\nwait NowOnTvPage\nwait {ProgrammesNow.Last()}\nback\nwait For kids\ntap 2\nwait {ProgrammesOfTheHour.Last()}\n"
                + $"tap 62\nwait (TvGuideChannelCell)\ntap {4 + strip.IndexOf(StripChannel)}\nwait {StripChannel.Title} · TvGuideByChannelsPage\nback\nwait date\ntap 10\nwait ChannelsListAndroidPage\ntap 2\nwait TvGuideByChannelsPage\n"
                + $"tap 2\nwait ChannelsListAndroidPage\ntap {1 + store.Channels.Count}\nwait {LastChannelByName.Title} · TvGuideByChannelsPage\nquit\n");
            // The screens after each step, up to the next step.
            var steps = new[] { "> tap 13", "> tap 2", "> tap 62", $"> tap {4 + strip.IndexOf(StripChannel)}\n", "> tap 10", "> tap 2\n" }
                .Select(step => screens.IndexOf(step, StringComparison.Ordinal)).ToArray();
            string Part(int i) => steps[i] < 0 ? "" : screens.Substring(steps[i], (i + 1 < steps.Length && steps[i + 1] > steps[i] ? steps[i + 1] : screens.Length) - steps[i]);
            Home = steps[0] < 0 ? screens : screens.Substring(0, steps[0]);
            NowOnTv = Part(0);
            TvGuide = Part(1);
            ChannelSchedule = Part(2);
            ChannelStrip = Part(3);
            ChannelList = Part(4) + Part(5);
            ChannelListOverSchedule = screens.Substring(screens.LastIndexOf("> tap 2\n", StringComparison.Ordinal));
        }
    }

    public class HomeJobsTests : IClassFixture<HomeRun>
    {
        private readonly HomeRun run;

        public HomeJobsTests(HomeRun run) => this.run = run;

        [Fact]
        public void TheTabsAreTheBootstrapsPagesWithTheSearchAccountAndContextMenu()
        {
            var lines = run.Home.Split('\n');
            Assert.Equal("tabs: [1] ListOfListsPage * | [2] TvGuideByHoursPage | [3] VodsPage | [4] ListOfListsPage",
                lines.Last(l => l.StartsWith("tabs: ", StringComparison.Ordinal)).Trim());
            // Search and account icons, then the context menu: the page flagged for it and the app's own System page.
            Assert.Matches(@"^toolbar: \[5\] .+ \| \[6\] .+ \| \[7\] Now on TV \| \[8\] System$",
                lines.Last(l => l.StartsWith("toolbar: ", StringComparison.Ordinal)).Trim());
        }

        [Fact]
        public void TheFirstTabShowsTheSectionsOfTheServersMainPage()
        {
            var home = run.Home.Substring(run.Home.LastIndexOf("=== ListOfListsPage", StringComparison.Ordinal));
            foreach (var text in new[] { "The Long Road", "Harbour Lights", "Now on TV", "Top picks", "New", "For kids", "Little Bear", "Channels", "Cinema One" })
                Assert.Contains(text, home);
            Assert.True(home.IndexOf("Top picks", StringComparison.Ordinal) < home.IndexOf("For kids", StringComparison.Ordinal), home);
        }

        [Fact]
        public void SeeAllOfNowOnTvOpensThePageOfEachChannelsProgrammeNow()
        {
            Assert.Contains("=== NowOnTvPage ===", run.NowOnTv);
            foreach (var title in run.ProgrammesNow)
                Assert.Contains(title, run.NowOnTv);
        }

        [Fact]
        public void TheTvGuideTabListsTheProgrammesOfTheHour()
        {
            Assert.Contains("TvGuideByHoursPage * ", run.TvGuide);
            foreach (var title in run.ProgrammesOfTheHour)
                Assert.Contains(title, run.TvGuide);
        }
    

        [Fact]
        public void AChannelsLogoInTheGuideOpensThatChannelsScheduleOfTheDay()
        {
            Assert.Contains($"=== {run.FirstChannelOfTheHour.Title} · TvGuideByChannelsPage ===", run.ChannelSchedule);
            foreach (var title in run.TodayOn(run.FirstChannelOfTheHour))
                Assert.Contains(title, run.ChannelSchedule);
        }

        [Fact]
        public void AChannelTappedInTheSchedulesStripShowsThatChannelsSchedule()
        {
            Assert.Contains($"=== {run.StripChannel.Title} · TvGuideByChannelsPage ===", run.ChannelStrip);
            foreach (var title in run.TodayOn(run.StripChannel))
                Assert.Contains(title, run.ChannelStrip);
        }

        [Fact]
        public void TheChannelListOpensAndTheChannelPickedShowsItsSchedule()
        {
            Assert.Contains("=== modal ChannelsListAndroidPage ===", run.ChannelList);
            Assert.Contains($"[2] {run.FirstChannelByName.Title}", run.ChannelList);
            Assert.Contains($"=== {run.FirstChannelByName.Title} · TvGuideByChannelsPage ===", run.ChannelList);
            // Picked over an open schedule, the channel's schedule replaces it; closing the list cancels no request of the schedule.
            Assert.Contains($"=== {run.LastChannelByName.Title} · TvGuideByChannelsPage ===", run.ChannelListOverSchedule);
            foreach (var title in run.TodayOn(run.LastChannelByName))
                Assert.Contains(title, run.ChannelListOverSchedule);
            Assert.DoesNotContain("unhandled exception", run.ChannelListOverSchedule);
            Assert.DoesNotContain("--- dialog ---", run.ChannelListOverSchedule);
        }
    }
}
