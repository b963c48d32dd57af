using System;
using System.Linq;
using Server;
using Xunit;
using static Tests.Account.AccountJobsTests;

namespace Tests.Account
{
    /// <summary>
    /// The account jobs that follow the log-in, run from Alrito Play's start in the host as a user
    /// does them (each host run is one app start against the same server stand-in): registering,
    /// changing the password, the settings' parental control, locked channels, playback limit, agreements, system page
    /// and rating, resetting a forgotten password, ending every
    /// session and deleting the account. Each job is also given one harmless mistake first.
    /// </summary>
    public class SettingsJobsTests
    {
        /// <summary>The home's account icon, the log-in, the agreements after it, then the settings icon.</summary>
        const string LogIn = "wait ListOfListsPage\ntap 6\nwait LoginPage\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait FavoritesPage\ntap 7\nwait SettingsAndroidPage\n";

        static ServerHost StartServer() => ServerHost.Start(0);

        [Fact]
        public void RegistersANewUserAfterAWeakPasswordIsRefusedAndLandsOnTheHome()
        {
            using var server = StartServer();

            var screens = RunHost(server, "wait ListOfListsPage\ntap 6\nwait LoginPage\ntap 6\nwait I accept\ntype 1 new@example.com\ntype 2 abc\ntap 5\ntap 7\nwait at least\ntap 9\n"
                + "type 2 Newpass123\ntap 7\nwait OnboardingPage\ntap 3\nwait UserMessagePopupPage\ntap 1\nwait PriceListPage\nback\nwait ListOfListsPage\n");

            Assert.Contains("The password needs at least 8 characters.", screens);
            var user = server.Store.FindUser("new@example.com");
            Assert.Equal("Newpass123", user.Password);
            Assert.True(user.Agreements[1].Value);
            Assert.Contains("=== ListOfListsPage", screens.Substring(screens.LastIndexOf("PriceListPage", StringComparison.Ordinal)));
        }

        [Fact]
        public void ChangesThePasswordOnlyWithTheRightCurrentOneAndTheOldOneNoLongerLogsIn()
        {
            using var server = StartServer();

            var change = RunHost(server, LogIn + "tap 2\nwait PasswordChangeAndroidPage\ntype 2 wrongpass\ntype 3 Newpass456\nwait current password is wrong\ntype 2 Secret123\ntap 1\nwait SettingsAndroidPage\n");
            var again = RunHost(server, "wait ListOfListsPage\ntap 6\nwait LoginPage\ntype 2 anna@example.com\ntype 3 Secret123\nwait Wrong login\ntap 7\ntype 3 Newpass456\nwait FavoritesPage\n");

            Assert.Contains("The current password is wrong.", change);
            Assert.Equal("Newpass456", server.Store.FindUser("anna@example.com").Password);
            var refused = again.IndexOf("Wrong login or password.", StringComparison.Ordinal);
            Assert.True(refused > 0 && again.IndexOf("FavoritesPage", refused, StringComparison.Ordinal) > refused, again);
        }

        [Fact]
        public void LocksAChannelSetsAPlaybackLimitAcceptsAnAgreementAndOpensTheSystemPagesDebugMode()
        {
            using var server = StartServer();

            var screens = RunHost(server, LogIn + "tap 10\nwait Kids Fun\ntap 6\ntap 2\nwait SettingsAndroidPage\n"
                + "tap 9\nwait 120 min\ntap 3\ntap 6\nwait SettingsAndroidPage\ntap 9\nwait 120 min\ntap 5\nwait SettingsAndroidPage\n"
                + "tap 11\nwait news by e-mail\ntap 8\ntap 2\nwait SettingsAndroidPage\ntap 14\nwait SystemAndroidPage\ntap 13\nwait Clear app cache\n");

            var anna = server.Store.FindUser("anna@example.com");
            Assert.Equal(new[] { "kids-fun" }, anna.Playlists["locked-channels"]);
            // The limit set (60 min) is chosen when the popup opens again, under its introduction shown once.
            Assert.Contains("Playback limit\nSet how long you can watch each day.\n[1] ○ · No limit\n[2] ○ · 30 min\n[3] ◉ · 60 min", screens.Substring(screens.LastIndexOf("PlaybackLimitChangeAndroidPage", StringComparison.Ordinal)));
            Assert.True(anna.Agreements[2].Value);
            Assert.Contains("button \"Clear app cache\"", screens);
        }

        [Fact]
        public void ParentalControlShowsTheProfilesAgeLimitAndAlritosSwitchChangesNothing()
        {
            using var server = StartServer();

            var screens = RunHost(server, LogIn + "tap 7\n");

            // Alrito's bootstrap turns parental control editing off: the toggle goes back and the limit stays.
            Assert.Contains("RESTRICTIONS\nParental control\n[7] switch on\n[8] Age limit · Titles rated up to 16\n[9] Playback limit", screens);
            Assert.DoesNotContain("switch off", screens);
            Assert.Equal(16, (int)server.Store.FindUser("anna@example.com").Attributes["User_ParentalControlMaxAge"]);
        }

        [Fact]
        public void RatesTheAppWithFeedbackAndRequestsAPasswordReset()
        {
            using var server = StartServer();

            // "Yes" (its message is a single space), then "No" with nothing typed.
            var screens = RunHost(server, LogIn + "tap 13\nwait Remind me later\ntap 22\ntap 13\nwait Remind me later\ntap 23\nwait What can we do\ntap 24\nwait Thank you for your feedback\n");
            RunHost(server, "wait ListOfListsPage\ntap 6\nwait LoginPage\ntap 5\nwait PasswordResetPage\ntype 1 rui@example.com\ntap 2\nwait button \"OK\"\ntap 3\nwait LoginPage\n");

            Assert.Contains("[toast] Thank you for your feedback.", screens);
            Assert.DoesNotContain("Error level: Fatal", screens);
            Assert.NotEqual(0, server.Store.FindUser("anna@example.com").RateThisAppState);
            Assert.Equal(2, server.Store.ContactMessages.Count(m => m.Email == "anna@example.com" && string.IsNullOrWhiteSpace(m.Content)));
            Assert.NotNull(server.Store.FindUser("rui@example.com").ResetCode);
        }

        [Fact]
        public void LoggingOutOnAllDevicesEndsTheOtherDevicesSession()
        {
            using var server = StartServer();
            var anna = server.Store.FindUser("anna@example.com");
            var otherDevice = server.Store.IssueToken(anna, false).Token;

            var screens = RunHost(server, LogIn + "tap 16\nwait Top picks\n");

            Assert.Null(server.Store.UserForToken(otherDevice, out var reason));
            Assert.Equal("invalid_token", reason);
            // The guest's home is rebuilt without the user's progress.
            Assert.Contains("(progress 29%)", screens);
            Assert.DoesNotContain("(progress", screens.Substring(screens.LastIndexOf("> tap 16", StringComparison.Ordinal)));
        }

        [Fact]
        public void DeletesTheAccountOnlyAfterTheRightPassword()
        {
            using var server = StartServer();

            var screens = RunHost(server, LogIn + "tap 15\nwait DeleteAccountConfirmationPage\ntype 1 anna@example.com\ntype 2 Secret12\ntap 3\nwait OK\ntap 4\n"
                + "type 2 Secret123\ntap 3\nwait DeleteAccountPage\ntap 1\nwait Top picks\n");

            Assert.Contains("Wrong e-mail or password.", screens);
            Assert.Null(server.Store.FindUser("anna@example.com"));
            // The app goes on as after a log-out: the home's tabs without the user's own.
            var after = screens.Substring(screens.LastIndexOf("> tap 1", StringComparison.Ordinal));
            Assert.Contains("=== ListOfListsPage ===\ntabs: [1] ListOfListsPage *", after);
            Assert.DoesNotContain("FavoritesPage", after);
        }
    }
}
