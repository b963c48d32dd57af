using System;
using System.Diagnostics;
using System.IO;
using Server;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// Alrito Play's start, as the README command runs it: the host (Android's part) starts
    /// MainApplication and MainActivity of 001, and the app reaches the backend stand-in through
    /// the machine's HTTP proxy setting. The app can start once per process, so each test runs the
    /// host as its own process and reads the screens it prints.
    /// </summary>
    public class StartTests
    {
        /// <summary>From the guest home: anna logs in (typing the password logs in), agrees, closes the operator's message and is home.</summary>
        internal const string LogInAsAnna = "wait Top picks\ntap 6\nwait Log in\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\nwait I agree\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait My list\n";

        /// <summary>Runs the host on the app given (none: Alrito Play) and returns the screens it printed.</summary>
        internal static string RunHost(string commands, string systemProperties = null, Action<Store> data = null, string app = null, string appData = null, string facebookAccessToken = null)
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "AlritoPlay.sln")))
                root = Path.GetDirectoryName(root);
            using var server = ServerHost.Start(0);
            data?.Invoke(server.Store);
            var start = new ProcessStartInfo("dotnet", Path.Combine(root, "host", "bin", "Debug", "net10.0", "Host.dll") + (app != null ? " " + app : ""))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            start.Environment["http_proxy"] = $"http://localhost:{server.Port}";
            if (systemProperties != null)
                start.Environment["ANDROID_SYSTEM_PROPERTIES"] = systemProperties;
            if (appData != null)
                start.Environment["ANDROID_APP_DATA"] = appData;
            if (facebookAccessToken != null)
                start.Environment["FACEBOOK_ACCESS_TOKEN"] = facebookAccessToken;
            using var host = Process.Start(start);
            var output = host.StandardOutput.ReadToEndAsync();
            host.StandardInput.Write(commands);
            host.StandardInput.Close();
            if (!host.WaitForExit(180_000))
            {
                host.Kill(true);
                PrintTail(output.Result);
            }
            return output.Result;
        }

        /// <summary>A host run stopped at the time limit: the end of what it printed goes to the test log.</summary>
        internal static void PrintTail(string screens)
            => Console.WriteLine("[host] stopped after 3 minutes; its last output:\n" + screens.Substring(Math.Max(0, screens.Length - 4000)));

        [Fact]
        public void ShowsTheLoadingPageThenTheFirstPageAfterTheBootstrap()
        {
            var screens = RunHost("wait tabs: [1]\nquit\n");

            var loading = screens.IndexOf("LoadingAndroidPage", StringComparison.Ordinal);
            Assert.True(loading >= 0, screens);
            Assert.True(screens.IndexOf("\ntabs: [1]", loading, StringComparison.Ordinal) > loading, screens);
            Assert.DoesNotContain("AlritoIsRootedPage", screens);
        }

        [Fact]
        public void ARootedDeviceSeesOnlyTheRootedPage()
        {
            var screens = RunHost("wait AlritoIsRootedPage\nquit\n", "ro.build.tags=test-keys");

            var loading = screens.IndexOf("LoadingAndroidPage", StringComparison.Ordinal);
            Assert.True(loading >= 0, screens);
            Assert.True(screens.IndexOf("AlritoIsRootedPage", loading, StringComparison.Ordinal) > loading, screens);
            Assert.DoesNotContain("\ntabs: [1]", screens);
        }

        [Fact]
        public void TheOnboardingSlidesFollowTheFirstRegistrationOnlyOnThisDevice()
        {
            var appData = Directory.CreateTempSubdirectory().FullName;
            try
            {
                const string Register = "wait ListOfListsPage\ntap 6\nwait LoginPage\ntap 6\nwait I accept\ntype 1 new@example.com\ntype 2 Newpass123\ntap 5\ntap 7\n";
                // The first user logs out, so the next start signs no one in again.
                var first = RunHost(Register + "wait OnboardingPage\ntap 1\ntap 3\nwait UserMessagePopupPage\n"
                    + "tap 1\nwait PriceListPage\nback\nwait FavoritesPage\ntap 7\nwait SettingsAndroidPage\ntap 17\nwait logged out\nquit\n", appData: appData);
                var second = RunHost(Register + "wait UserMessagePopupPage\nquit\n", appData: appData);

                var slides = first.IndexOf("=== modal OnboardingPage ===", StringComparison.Ordinal);
                Assert.True(slides > 0, first);
                Assert.Contains("Watch what you missed for up to 7 days.", first.Substring(slides));
                Assert.True(first.IndexOf("UserMessagePopupPage", slides, StringComparison.Ordinal) > slides, first);
                Assert.Contains("UserMessagePopupPage", second);
                Assert.DoesNotContain("OnboardingPage", second);
            }
            finally
            {
                Directory.Delete(appData, true);
            }
        }

        [Fact]
        public void ASignedInUserIsSignedInAgainAtTheNextStart()
        {
            var appData = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // Each run has a new server stand-in, as the README command starts one: it refuses the saved token,
                // and the saved log-in signs her in again; a saved log-in it refuses ends the session.
                RunHost(LogInAsAnna + "quit\n", appData: appData);
                var again = RunHost("wait My list\nquit\n", appData: appData);
                var preferences = Path.Combine(appData, "preferences.json");
                File.WriteAllText(preferences, File.ReadAllText(preferences).Replace("Secret123", "Secret999"));
                var refused = RunHost("wait Wrong login\ntap 1\nwait Top picks\nquit\n", appData: appData);

                Assert.Contains("My list · ", again);
                Assert.Contains("[toast] Your session has expired. Log in again.", refused);
                Assert.DoesNotContain("My list · ", refused);
            }
            finally
            {
                Directory.Delete(appData, true);
            }
        }

        [Fact]
        public void ADeepLinkToATitleOpensItsAssetPageAndAnUnknownActionNothing()
        {
            // The first link comes with the start, before the home is loaded.
            var screens = RunHost("link pt.alritoplay.ott://audition?id=vod.102\nwait failed comedian\nback\nwait For kids\n"
                + "link pt.alritoplay.ott://play?id=vod.101\ntap 7\nwait NowOnTvPage\nquit\n");

            // The header's first row and a free title's Play icon (once the rights are read) may come above the title.
            var asset = screens.IndexOf("=== AssetPortraitPage ===", StringComparison.Ordinal);
            Assert.True(asset > 0 && screens.IndexOf("Laugh Out Loud", asset, StringComparison.Ordinal) - asset < 40, screens);
            Assert.Contains("A failed comedian gets one last chance on stage.", screens.Substring(asset));
            var unknown = screens.IndexOf("> link pt.alritoplay.ott://play", StringComparison.Ordinal);
            var next = screens.IndexOf("> tap 7", StringComparison.Ordinal);
            Assert.True(unknown > asset && next > unknown, screens);
            Assert.DoesNotContain("AssetPortraitPage", screens.Substring(unknown, next - unknown));
        }

        [Fact]
        public void AnotherLanguageRestartsTheAppWhichThenShowsItsTexts()
        {
            var appData = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // [4] is the server's "Language" entry of the context menu (data set "languages").
                var change = RunHost("wait For kids\ntap 4\nwait Automatic\ntap 5\ntap 2\nwait restarts\ntap 6\nwait For kids\n"
                    + "tap 4\nwait Automatic\ntap 5\ntap 2\nwait restarts\ntap 7\nwait xyzzy\n", data: s => s.Use("languages"), appData: appData);
                var again = RunHost("wait For kids\ntap 4\nwait Idioma\nquit\n", data: s => s.Use("languages"), appData: appData);

                var cancelled = change.IndexOf("> tap 6", StringComparison.Ordinal);
                var confirmed = change.IndexOf("> tap 7", StringComparison.Ordinal);
                Assert.True(cancelled > 0 && confirmed > cancelled, change);
                Assert.DoesNotContain("[android] start activity", change.Substring(cancelled, confirmed - cancelled));
                Assert.Contains("[android] start activity: Intent { act=android.intent.action.MAIN", change.Substring(confirmed));
                Assert.Contains("| [5] Sistema", again);
                Assert.Contains("◉ · Português", again);
            }
            finally
            {
                Directory.Delete(appData, true);
            }
        }
    }
}
