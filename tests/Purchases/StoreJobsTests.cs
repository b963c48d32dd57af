// The store jobs run from the app on the host with the stand-in's "purchases" data set (a price-list
// tab and a settings tab; Premium is a package the product page sells, Films a subscription the title
// pages sell): Google Play billing answers unpaid, so a purchase on the product page or the price list
// ends in the code's refusal; a product's titles follow the category picked; the portal's buy
// page (closed by the portal's payment) and the outside-the-app button follow the operator's purchase
// settings; settings restore and manage subscriptions. A guest's product page, opened from the home's
// banner ("browse" data set), lists its titles for a product that neither the catalogue nor the guest
// has and for a basic product opened without a promo code.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Server;
using Tests.Start;
using Xunit;

namespace Tests.Purchases
{
    public class StoreJobsTests
    {
        const string LogIn = "wait tabs: [1]\ntap 5\nwait LoginPage\ntype 2 anna@example.com\ntype 3 Secret123\nwait AgreementsAndroidPage\ntap 4\ntap 1\nwait UserMessagePopupPage\ntap 1\nwait tabs: [1]\n";
        const string Premium = "tap 2\nwait Premium\ntap 7\nwait ProductPage\n";

        static Action<Store> Purchases(bool inApp = true, bool web = false) => s =>
        {
            s.Use("purchases");
            s.Data["FunctionalityConfig"]["InAppPurchasesEnabled"] = inApp;
            s.Data["FunctionalityConfig"]["WebPurchasesEnabled"] = web;
        };

        [Fact]
        public void AGooglePlayPurchaseOfAPackageEndsUnpaid()
        {
            var screens = StartTests.RunHost(LogIn + Premium + "wait Buy from 9.99 EUR\ntap 3\nwait Google Play is not available\nquit\n", data: Purchases());

            var buy = screens.IndexOf("button \"Buy from 9.99 EUR\"", StringComparison.Ordinal);
            Assert.True(buy > 0 && screens.IndexOf("Google Play is not available.", buy, StringComparison.Ordinal) > buy, screens);
        }

        [Fact]
        public void PayingOnThePriceListEndsUnpaid()
        {
            var screens = StartTests.RunHost(LogIn + "tap 2\nwait Premium\ntap 8\nwait Google Play is not available\nquit\n", data: Purchases());

            Assert.Contains("City Lights 2 (48 h)", screens);
            Assert.Contains("Google Play is not available.", Tests.Player.PlayerHostTests.After(screens, "tap 8"));
        }

        [Fact]
        public void AProductsTitlesFollowTheCategoryPickedAndOpenTheirPage()
        {
            var screens = StartTests.RunHost(LogIn + Premium + "wait Midnight Train\ntap 5\nwait Choose a category\ntap 6\nwait [8] Midnight Train\ntap 8\nwait night journey\nquit\n", data: Purchases());

            // The list last shown before the tap (the old list may show a moment after the category is picked).
            var drama = Tests.Player.PlayerHostTests.After(screens, "tap 6");
            drama = drama.Substring(0, drama.IndexOf("> tap 8", StringComparison.Ordinal));
            Assert.DoesNotContain("City Lights 2", drama.Substring(drama.LastIndexOf("(SortIconId)", StringComparison.Ordinal)));
            Assert.Contains("=== AssetPortraitPage ===\nMidnight Train", Tests.Player.PlayerHostTests.After(screens, "tap 8"));
        }

        [Theory]
        [InlineData(true, "BuyProductAndroidPage", "=== BuyProductAndroidPage ===\nweb: http://portal.alritoplay.example/mobile-payment?productCodename=premium&platformCodename=android")]
        [InlineData(false, "ProductPage", "button \"How to watch\"")]
        public void WithoutStoreBillingAPackageIsBoughtOnThePortalOrOutsideTheApp(bool web, string then, string expected)
        {
            // The portal's page tells the app of the payment through the web view's script interface.
            var screens = StartTests.RunHost(LogIn + Premium + $"wait button\ntap 3\nwait {then}\nscript jsBridge.invokeAction onPaymentConfirmed\nwait ProductPage\nquit\n", data: Purchases(inApp: false, web: web));

            Assert.Contains(expected, screens);
            Assert.Equal(web, screens.Contains("=== BuyProductAndroidPage"));
            // The confirmed payment closes the buy page on the product's page.
            Assert.Equal(web, Tests.Player.PlayerHostTests.After(screens, "script jsBridge.invokeAction onPaymentConfirmed").Contains("=== Premium · ProductPage ==="));
        }

        // A guest opens a product's page from the home's Premium banner ("browse" data set), with the data changed.
        static string ProductFromTheBanner(Action<JsonObject> data) => Tests.Player.PlayerHostTests.After(StartTests.RunHost("wait Kids Fun\ntap 17\nwait ProductPage\nwait Midnight Train\nquit\n", data: s =>
        {
            s.Use("browse");
            data(s.Data);
        }), "tap 17");

        [Fact]
        public void AProductThatNeitherTheCatalogueNorTheGuestHasListsItsTitles()
        {
            // Films is on the titles but not in this catalogue, and a guest has no products.
            var page = ProductFromTheBanner(d => d["Banners"].AsArray().First(b => (string)b["Codename"] == "banner-premium")["ProductCodename"] = "films");

            Assert.Contains("ProductPage ===", page);
            Assert.Contains("] Midnight Train\n", page);
        }

        [Fact]
        public void ABasicProductOpenedWithoutAPromoCodeListsItsTitles()
        {
            // Premium made a basic product: its titles' purchase data get no promo code to copy.
            var page = ProductFromTheBanner(d => d["Products"].AsArray().First(p => (string)p["Codename"] == "premium")["ProductType"] = 10);

            Assert.Contains("=== Premium · ProductPage ===", page);
            Assert.Contains("] Midnight Train\n", page);
        }

        [Fact]
        public void SettingsRestoreNoStorePurchaseAndOpenGooglePlaysSubscriptions()
        {
            var screens = StartTests.RunHost(LogIn + "tap 3\nwait Restore purchases\ntap 24\nwait could not be restored\ntap 27\ntap 25\nwait Manage\nquit\n", data: Purchases());

            Assert.Contains("Purchases could not be restored.", screens);
            Assert.Contains("[launcher] open https://play.google.com/store/account/subscriptions", screens);
        }
    }
}
