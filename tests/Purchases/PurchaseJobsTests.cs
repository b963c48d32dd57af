// The purchase and message jobs run from the app on the host: after log-in the operator's message
// shows and is marked read; a promo code typed on the settings page's promo-code page is checked,
// redeemed once and refused the second time, and the settings then list the product it gave.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Server;
using Tests.Start;
using Xunit;

namespace Tests.Purchases
{
    public class PurchaseJobsTests
    {
        static void SettingsTab(Store store)
        {
            store.Data["FunctionalityConfig"]["LoginScreenOnStartEnabled"] = true;
            store.Data["PagesConfig"] = JsonNode.Parse("[{\"TemplateCodename\":\"MySettings\",\"Name\":\"Settings\",\"PageCodename\":\"settings\",\"IsInMenu\":true,\"VisibilityForUser\":\"All\"}]");
        }

        [Fact]
        public void AfterLogInTheMessageShowsAndAPromoCodeIsRedeemedOnce()
        {
            Store server = null;
            var screens = StartTests.RunHost(
                "wait LoginPage\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait SettingsAndroidPage\n"
                + "tap 9\nwait PromoCodePage\ntype 1 FREEMONTH\ntap 2\nwait Get it with this code\ntap 4\nwait is now active\ntap 5\ntype 1 FREEMONTH\ntap 2\nwait already been used\nback\nwait ] premium\nquit\n",
                data: s => { SettingsTab(s); server = s; });

            var message = screens.IndexOf("=== popup UserMessagePopupPage", StringComparison.Ordinal);
            Assert.True(message > 0 && screens.IndexOf("Thanks for joining.", message, StringComparison.Ordinal) > message, screens);
            Assert.Contains(1, server.Users.Single(u => u.Login == "anna@example.com").ReadMessages);
            var redeemed = screens.IndexOf("Promo code used: Premium is now active.", StringComparison.Ordinal);
            Assert.True(redeemed > 0 && screens.IndexOf("This code has already been used.", redeemed, StringComparison.Ordinal) > redeemed, screens);
            // The settings' products list what the code gave (the profile's products).
            Assert.Matches(@"\[\d+\] premium\n", screens.Substring(redeemed));
        }
    }
}
