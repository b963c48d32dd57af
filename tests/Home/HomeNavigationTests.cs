// Moving on from the home as the README command runs it (the host starts Alrito Play against the
// server stand-in, a guest with no log-in): a banner opens its target, a list section's "see all"
// its section page, the context menu its page; with the stand-in's guest-landing data set the
// start shows the landing page, which leads to the log-in (a wrong password gets the code's message);
// with the stand-in stopped, a page's failed calls get the code's message.
using System;
using System.Diagnostics;
using System.IO;
using Server;
using Xunit;

namespace Tests.Home
{
    public static class HomeHost
    {
        /// <summary>
        /// Runs the host (Host.dll) against <paramref name="server"/> with the commands typed; returns the screens.
        /// With <paramref name="seen"/>, the commands before it are typed, and once the screen shows it
        /// <paramref name="then"/> runs (the server stopped, say) before the rest are typed.
        /// </summary>
        public static string Run(ServerHost server, string commands, string seen = null, Action then = null)
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "AlritoPlay.sln")))
                root = Path.GetDirectoryName(root);
            var start = new ProcessStartInfo("dotnet", Path.Combine(root, "host", "bin", "Debug", "net10.0", "Host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.Environment["http_proxy"] = $"http://localhost:{server.Port}";
            using var host = Process.Start(start);
            var output = new System.Text.StringBuilder();
            // The app's unhandled exceptions (the Android stand-in's log) go with the screens.
            host.OutputDataReceived += (s, e) => { lock (output) output.Append(e.Data).Append('\n'); };
            host.ErrorDataReceived += (s, e) => { lock (output) output.Append(e.Data).Append('\n'); };
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            if (seen != null)
            {
                host.StandardInput.Write(commands.Substring(0, commands.IndexOf("wait " + seen + "\n", StringComparison.Ordinal)));
                host.StandardInput.Flush();
                for (var end = DateTime.UtcNow.AddSeconds(120); !Text().Contains(seen) && DateTime.UtcNow < end;)
                    System.Threading.Thread.Sleep(200);
                then?.Invoke();
                commands = commands.Substring(commands.IndexOf("wait " + seen + "\n", StringComparison.Ordinal));
            }
            host.StandardInput.Write(commands);
            host.StandardInput.Close();
            var stopped = !host.WaitForExit(180_000);
            if (stopped)
                host.Kill(true);
            host.WaitForExit();
            if (stopped)
                Tests.Start.StartTests.PrintTail(Text());
            return Text();

            string Text() { lock (output) return output.ToString(); }
        }

        /// <summary>The screens from the step <paramref name="step"/> (its echo) up to the next step.</summary>
        public static string After(string screens, string step)
        {
            var from = screens.IndexOf("> " + step + "\n", StringComparison.Ordinal);
            if (from < 0)
                return "";
            var to = screens.IndexOf("\n> ", from + 1, StringComparison.Ordinal);
            return to < 0 ? screens.Substring(from) : screens.Substring(from, to - from);
        }
    }

    public sealed class HomeNavigationRun
    {
        public string Screens { get; }

        public HomeNavigationRun()
        {
            using var server = ServerHost.Start(0);
            // On the home [10] is the first banner (The Long Road), [27] the Top picks header ("see
            // all"), [7] the context menu's Now on TV.
            Screens = HomeHost.Run(server, "wait Kids Fun\ntap 10\nwait Two brothers\nback\nwait Kids Fun\ntap 27\nwait Sea Stories\nback\n"
                + "wait Kids Fun\ntap 7\nwait NowOnTvPage\nquit\n");
        }
    }

    public class HomeNavigationTests : IClassFixture<HomeNavigationRun>
    {
        private readonly HomeNavigationRun run;

        public HomeNavigationTests(HomeNavigationRun run) => this.run = run;

        [Fact]
        public void ABannerOpensItsTarget()
        {
            var banner = HomeHost.After(run.Screens, "tap 10");
            Assert.Contains("=== AssetPortraitPage ===", banner);
            Assert.Contains("Two brothers cross the country", banner);
        }

        [Fact]
        public void SeeAllOfAListSectionOpensItsSectionPage()
        {
            var section = HomeHost.After(run.Screens, "tap 27");
            Assert.Contains("=== Top picks · SectionContentPage ===", section);
            foreach (var title in new[] { "The Long Road", "Harbour Lights", "Sea Stories", "Midnight Train", "Laugh Out Loud" })
                Assert.Contains(title, section);
        }

        [Fact]
        public void TheContextMenusEntryOpensItsPage()
        {
            Assert.Contains("=== NowOnTvPage ===", HomeHost.After(run.Screens, "tap 7"));
        }
    }

    public class HomeServerStoppedTests
    {
        [Fact]
        public void APageWhoseCallsFailShowsTheCodesMessageNotACrash()
        {
            var server = ServerHost.Start(0);
            // The stand-in stops once the home is shown; then the TV guide tab ([2]) is opened.
            var screens = HomeHost.Run(server, "wait Kids Fun\ntap 2\nwait can't be reached\nquit\n", "Kids Fun", server.Dispose);

            var guide = HomeHost.After(screens, "tap 2");
            Assert.Contains("=== TvGuideByHoursPage ===", guide);
            Assert.Contains("--- dialog ---\nAlrito Play\nThe server can't be reached.\n", guide);
            Assert.DoesNotContain("(the app has closed)", screens);
            Assert.DoesNotContain("Unhandled exception", screens);
        }
    }

    public class HomeLandingTests
    {
        [Fact]
        public void WithTheGuestLandingPageEnabledTheStartShowsIt()
        {
            using var server = ServerHost.Start(0);
            server.Store.Use("guest-landing");
            // Join us opens the registration; a guest's harmless mistake from there: logging in with a wrong password.
            var screens = HomeHost.Run(server, "wait Never miss\ntap 1\nwait RegisterPage\nback\nwait Never miss\ntap 2\nwait LoginPage\ntype 2 anna@example.com\ntype 3 wrong\nwait Wrong login\nquit\n");
            var landing = screens.Substring(0, Math.Max(0, screens.IndexOf("> tap 1", StringComparison.Ordinal)));
            landing = landing.Substring(Math.Max(0, landing.LastIndexOf("=== ", StringComparison.Ordinal)));
            Assert.StartsWith("=== LandingPortraitPage ===", landing);
            // The landing slot's banner, the ways to join and log in, then its channels, hits and promos.
            Assert.Contains("Welcome\nFilms, series and live TV\n[1] button \"Join us\"\n[2] button \"Log in\"\nChannels\n", landing);
            Assert.Contains("  The Long Road\n  Little Bear\nWatch anywhere\n  Everything you love\n  Safe for kids\n  Never miss a show\n", landing);
            Assert.Contains("=== Sign up · RegisterPage ===", HomeHost.After(screens, "tap 1"));
            Assert.Contains("Login failed\nWrong login or password.", HomeHost.After(screens, "type 3 wrong"));
        }
    }
}
