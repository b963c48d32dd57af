// The home jobs as the README command runs them: the host starts Alrito Play (001) against the
// server stand-in, a guest (no log-in) moves through the tabbed home, and the screens it prints
// are checked against the stand-in's data. One host run serves the jobs' tests (the app starts
// once per process).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Server;
using Xunit;

namespace Tests.Home
{
    public sealed class HomeRun
    {
        public string Home { get; }
        public string NowOnTv { get; }
        public string TvGuide { get; }
        public string[] ProgrammesNow { get; }
        public string[] ProgrammesOfTheHour { get; }

        public HomeRun()
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "AlritoPlay.sln")))
                root = Path.GetDirectoryName(root);
            using var server = ServerHost.Start(0);
            var store = server.Store;
            var now = store.Now;
            ProgrammesNow = store.Channels.Select(ch => store.Programs.First(p => p.Channel == ch && p.Start <= now && now < p.Stop).Title).ToArray();
            var hour = new DateTimeOffset(now.LocalDateTime.Date.AddHours(now.LocalDateTime.Hour));
            ProgrammesOfTheHour = store.Programs.Where(p => p.Start < hour.AddHours(1) && p.Stop > hour).Select(p => p.Title).Distinct().ToArray();

            var start = new ProcessStartInfo("dotnet", Path.Combine(root, "host", "bin", "Debug", "net10.0", "Host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            start.Environment["http_proxy"] = $"http://localhost:{server.Port}";
            using var host = Process.Start(start);
            var output = host.StandardOutput.ReadToEndAsync();
            // [7] is the Now on TV section's header ("see all"), [2] the TV guide tab.
            host.StandardInput.Write($"wait For kids\ntap 7\nwait NowOnTvPage\nwait {ProgrammesNow.Last()}\nback\nwait For kids\ntap 2\nwait {ProgrammesOfTheHour.Last()}\nquit\n");
            host.StandardInput.Close();
            if (!host.WaitForExit(180_000))
                host.Kill(true);
            var screens = output.Result;
            int nowOnTv = screens.IndexOf("> tap 7", StringComparison.Ordinal), tvGuide = screens.IndexOf("> tap 2", StringComparison.Ordinal);
            Home = nowOnTv < 0 ? screens : screens.Substring(0, nowOnTv);
            NowOnTv = nowOnTv < 0 ? "" : screens.Substring(nowOnTv, Math.Max(0, (tvGuide < 0 ? screens.Length : tvGuide) - nowOnTv));
            TvGuide = tvGuide < 0 ? "" : screens.Substring(tvGuide);
        }
    }

    public class HomeJobsTests : IClassFixture<HomeRun>
    {
        private readonly HomeRun run;

        public HomeJobsTests(HomeRun run) => this.run = run;

        [Fact]
        public void C1_TheTabsAreTheBootstrapsPagesWithTheSearchAndAccountButtons()
        {
            var tabs = run.Home.Split('\n').Last(l => l.StartsWith("tabs: ", StringComparison.Ordinal));
            Assert.Equal("tabs: [1] ListOfListsPage * | [2] TvGuideByHoursPage | [3] VodsPage | [4] ListOfListsPage", tabs.Trim());
            Assert.Contains("toolbar: [5] ", run.Home);
            Assert.Contains("| [6] ", run.Home);
        }

        [Fact]
        public void C2_TheFirstTabShowsTheSectionsOfTheServersMainPage()
        {
            var home = run.Home.Substring(run.Home.LastIndexOf("=== ListOfListsPage", StringComparison.Ordinal));
            foreach (var text in new[] { "The Long Road", "Harbour Lights", "Now on TV", "Top picks", "New", "For kids", "Little Bear" })
                Assert.Contains(text, home);
            Assert.True(home.IndexOf("Top picks", StringComparison.Ordinal) < home.IndexOf("For kids", StringComparison.Ordinal), home);
        }

        [Fact]
        public void C4_D1_SeeAllOfNowOnTvOpensThePageOfEachChannelsProgrammeNow()
        {
            Assert.Contains("=== NowOnTvPage ===", run.NowOnTv);
            foreach (var title in run.ProgrammesNow)
                Assert.Contains(title, run.NowOnTv);
        }

        [Fact]
        public void D2_TheTvGuideTabListsTheProgrammesOfTheHour()
        {
            Assert.Contains("TvGuideByHoursPage * ", run.TvGuide);
            foreach (var title in run.ProgrammesOfTheHour)
                Assert.Contains(title, run.TvGuide);
        }
    }
}
