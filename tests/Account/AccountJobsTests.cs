using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Server;
using Xunit;

namespace Tests.Account
{
    /// <summary>
    /// The account and settings jobs run from Alrito Play's start in the host, as a user does them.
    /// The start's own step reaches the login page (the server's LoginScreenOnStartEnabled) and the
    /// settings are a tab of the server's page configuration. Each test runs the host as its own
    /// process (the app starts once per process) and reads the screens it prints.
    /// </summary>
    public class AccountJobsTests
    {
        const string LogIn = "wait LoginPage\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait SettingsAndroidPage\n";

        internal static string RunHost(ServerHost server, string commands) => Tests.Home.HomeHost.Run(server, commands + "quit\n");

        static ServerHost StartServer()
        {
            var server = ServerHost.Start(0);
            server.Store.Data["FunctionalityConfig"]["LoginScreenOnStartEnabled"] = true;
            server.Store.Data["PagesConfig"] = JsonNode.Parse("[{\"TemplateCodename\":\"MySettings\",\"Name\":\"Settings\",\"PageCodename\":\"settings\",\"IsInMenu\":true,\"VisibilityForUser\":\"All\"}]");
            return server;
        }

        [Fact]
        public void LogInShowsTheCodesErrorForAWrongPasswordThenTheAgreementsThenTheSettings()
        {
            using var server = StartServer();

            var screens = RunHost(server, "wait LoginPage\ntype 2 anna@example.com\ntype 3 wrong\nwait Wrong login\ntap 7\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait SettingsAndroidPage\n");

            var error = screens.IndexOf("Wrong login or password.", StringComparison.Ordinal);
            var agreements = screens.IndexOf("AgreementsAndroidPage", StringComparison.Ordinal);
            Assert.True(error > 0 && agreements > error, screens);
            Assert.Contains("E-mail · anna@example.com", screens.Substring(agreements));
            var anna = server.Store.FindUser("anna@example.com");
            Assert.True(anna.Agreements[1].Value);
        }

        [Fact]
        public void ChangesThePinOnlyWithTheRightOldPinAndRemovesADevice()
        {
            using var server = StartServer();

            var screens = RunHost(server, LogIn
                + "tap 6\nwait PinChangeAndroidPage\ntype 2 9999\ntype 3 4321\nwait could not be changed\ntype 2 1234\ntype 3 4321\nwait Log out on all devices\n"
                + "tap 7\nwait Registered devices: 2\ntap 4\nwait Remove this device\ntap 8\nwait Registered devices: 1\n");

            Assert.Contains("The PIN could not be changed.", screens);
            var anna = server.Store.FindUser("anna@example.com");
            Assert.Equal("4321", anna.Pin);
            Assert.Equal("Anna's tablet", (string)Assert.Single(anna.Devices)["Name"]);
        }

        [Fact]
        public void TheLogInSendsThisDevicesPushSubscriptionToTheServer()
        {
            // A device of Anna's not registered yet (a device registers at its first play); OneSignal
            // subscribes the install at the start, and the log-in hands its subscription id to the device API.
            var appData = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(appData, "preferences.json"), "{\"device_id\":\"anna-phone-1\"}");
            Store store = null;
            try
            {
                Tests.Start.StartTests.RunHost("wait ListOfListsPage\ntap 6\nwait LoginPage\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\nquit\n",
                    data: s => store = s, appData: appData);
            }
            finally
            {
                Directory.Delete(appData, true);
            }

            var anna = store.FindUser("anna@example.com");
            Assert.True(anna.PushTokens.TryGetValue("anna-phone-1", out var token) && Guid.TryParse(token, out _), string.Join(", ", anna.PushTokens));
        }
    }
}
