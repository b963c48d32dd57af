using System;
using Xunit;
using static Tests.Start.StartTests;

namespace Tests.Apps
{
    /// <summary>
    /// The other two apps of the same code, started as the README commands do: the host takes the
    /// app (its MainApplication and MainActivity), which reaches the backend stand-in through the
    /// machine's HTTP proxy setting with its own API host.
    /// </summary>
    public class AppStartTests
    {
        [Theory]
        [InlineData("vellatix")]
        [InlineData("velrazo")]
        public void ShowsItsLoadingPageThenItsFirstPage(string app)
        {
            var screens = RunHost("wait tabs: [1]\nquit\n", app: app);

            var loading = screens.IndexOf("LoadingAndroidPage", StringComparison.Ordinal);
            Assert.True(loading >= 0 && screens.IndexOf("\ntabs: [1]", loading, StringComparison.Ordinal) > loading, screens);
            Assert.DoesNotContain("unhandled exception", screens);
        }

        [Theory]
        [InlineData("vellatix")]
        public void AnnaLogsInFromTheToolbar(string app)
        {
            var screens = RunHost(LogInAsAnna + "quit\n", app: app);

            Assert.Contains("=== popup UserMessagePopupPage ===", screens);
            Assert.DoesNotContain("unhandled exception", screens);
        }
    }
}
