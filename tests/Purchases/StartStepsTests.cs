// The start's steps before the main page, as the app runs them on the host: each shows when the
// server's or the device's data calls for it (configuration mode setting, blocked device model,
// newer app version, cookie policy to accept) and goes on to the tabbed home.
using System;
using Server;
using Tests.Start;
using Xunit;

namespace Tests.Purchases
{
    public class StartStepsTests
    {
        // The README's data sets that switch each step on.
        static void ConfigurationMode(Store store) => store.Use("configuration-mode");
        static void NewerVersion(Store store) => store.Use("app-update");
        static void CookiePolicy(Store store) => store.Use("cookie-policy");
        /// <summary>
        /// This is passed to RunHost as its second argument. The device property makes the host
        /// report the Acme manufacturer, which the blocked page then names.
        /// </summary>
        const string BlockedDevice = "ro.product.manufacturer=Acme";

        /// <summary>
        /// Finds the first header of the step's page, then requires the home's tab bar to be
        /// printed after it. For example, if a run prints the home only before the step, the
        /// IndexOf search that starts at the header returns -1 and the check fails. Both asserts
        /// print the whole run when they fail.
        /// </summary>
        static void AssertShownThenHome(string screens, string step)
        {
            var shown = screens.IndexOf("=== " + step, StringComparison.Ordinal);
            Assert.True(shown >= 0, screens);
            Assert.True(screens.IndexOf("\ntabs: [1]", shown, StringComparison.Ordinal) > shown, screens);
        }

        [Fact]
        public void ConfigurationModeShowsTheServicePageUntilSevenQuickTaps()
        {
            // Enumerable.Repeat writes seven "tap 1" lines in a row with no wait between them.
            // Only then does the run wait for the home's tab bar.
            var screens = StartTests.RunHost("wait ServiceModePage\n" + string.Concat(System.Linq.Enumerable.Repeat("tap 1\n", 7)) + "wait tabs: [1]\nquit\n", data: ConfigurationMode);

            Assert.Contains("The service is being set up.", screens);
            AssertShownThenHome(screens, "ServiceModePage");
        }

        [Fact]
        public void ABlockedDeviceModelSeesOnlyTheBlockedDevicePageWhoseFaqOpensItsLink()
        {
            // Only the device property is set and no data set is used, so the blocked device alone
            // decides what this start shows.
            var screens = StartTests.RunHost("wait BlockedDevicePage\ntap 1\nquit\n", BlockedDevice);

            Assert.Contains("This device (Acme Host, Android 11.0) is not allowed", screens);
            // Its FAQ button opens the link the setting VellaTix.Cms.MultilanguageFaqUrls gives for the app's language.
            Assert.Contains("> tap 1\n[launcher] open http://portal.alritoplay.example/page/faq\n", screens);
            // The home never appears, so for this device the start ends on the blocked page.
            Assert.DoesNotContain("\ntabs: [1]", screens);
        }

        [Fact]
        public void ANewerVersionIsOfferedAndTheUserMayContinue()
        {
            // After pressing [1] on the update page, the run must still reach the home.
            var screens = StartTests.RunHost("wait AppUpdatePage\ntap 1\nwait tabs: [1]\nquit\n", data: NewerVersion);

            Assert.Contains("button \"Continue\"", screens);
            AssertShownThenHome(screens, "AppUpdatePage");
        }

        [Fact]
        public void AnUnsupportedVersionMustUpdate()
        {
            // The forced-update data set is used directly. The script only waits for the page,
            // because without a Continue button there is no way on to the home.
            var screens = StartTests.RunHost("wait AppUpdatePage\nquit\n", data: s => s.Use("forced-update"));

            Assert.Contains("AppUpdatePage", screens);
            Assert.DoesNotContain("button \"Continue\"", screens);
        }

        [Fact]
        public void TheCookiePolicyIsShownWithItsDetailsAndAcceptedOnce()
        {
            // tap 1 opens the details page, and back returns to the policy page rather than to the
            // home. There, tap 2 leads on to the tabs.
            var screens = StartTests.RunHost("wait We keep only\ntap 1\nwait CookiePolicyDetailsPage\nback\nwait CookiePolicyPage\ntap 2\nwait tabs: [1]\nquit\n", data: CookiePolicy);

            Assert.Contains("We keep only what the service needs.", screens);
            Assert.Contains("web: http://portal.alritoplay.example/page/privacy?webView", screens);
            AssertShownThenHome(screens, "CookiePolicyPage");
        }

        [Fact]
        public void StepsComeInOrderConfigurationBlockedUpdateCookies()
        {
            Action<Store> all = s => { ConfigurationMode(s); NewerVersion(s); CookiePolicy(s); };
            // With every step's data plus the blocked device, the configuration mode page is the
            // one shown, so it comes before all the others.
            Assert.Contains("=== ServiceModePage", StartTests.RunHost("wait ServiceModePage\nquit\n", BlockedDevice, all));

            // Without configuration mode, the blocked page shows and the update page never
            // follows, even though the newer-version data is set.
            var screens = StartTests.RunHost("wait BlockedDevicePage\nquit\n", BlockedDevice, s => { NewerVersion(s); CookiePolicy(s); });
            Assert.DoesNotContain("AppUpdatePage", screens);

            // Without the first two steps, the update page comes before the cookie page. The
            // cookie header is searched for only from the update header onward.
            screens = StartTests.RunHost("wait AppUpdatePage\ntap 1\nwait CookiePolicyPage\ntap 2\nwait tabs: [1]\nquit\n", data: s => { NewerVersion(s); CookiePolicy(s); });
            var update = screens.IndexOf("=== AppUpdatePage", StringComparison.Ordinal);
            Assert.True(update >= 0 && screens.IndexOf("=== CookiePolicyPage", update, StringComparison.Ordinal) > update, screens);
            AssertShownThenHome(screens, "CookiePolicyPage");
        }
    }
}
