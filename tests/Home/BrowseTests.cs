// Browsing with the stand-in's "browse" data set, as the README command runs it (a guest): the home's
// banners open what they point at, a category section's "see all" and the Collection tab list their
// titles, the More tab lists its pages and the footer's static pages; a logged-in user reads Help.
using Server;
using Tests.Start;
using Xunit;

namespace Tests.Home
{
    public sealed class BrowseRun
    {
        public string Screens { get; }

        public BrowseRun()
        {
            using var server = ServerHost.Start(0);
            server.Store.Use("browse");
            // Home: [14] the series banner, [16] the collection banner, [21] the CMS banner, [49] For kids' "see all";
            // tabs [2] Catalogue, [4] Collection, [5] More; on the More page [13] About us, [19] Our shop, [22] Help;
            // on the Catalogue page [12] the films' header, [17] the local titles' header.
            Screens = HomeHost.Run(server, "wait Kids Fun\ntap 14\nwait Low Tide\nback\nwait Kids Fun\ntap 16\nwait CollectionPage\nwait Laugh Out Loud\nback\n"
                + "wait Kids Fun\ntap 21\nwait page/about\nback\nwait Kids Fun\ntap 49\nwait CollectionPage\nwait Little Bear\nback\n"
                + "wait Kids Fun\ntap 5\nwait · Privacy\ntap 13\nwait page/about\nback\nwait · Privacy\ntap 19\ntap 22\ntap 4\nwait City Lights\n"
                + "tap 2\nwait Little Bear\ntap 12\nwait VodsPage\nwait Long Road\nback\nwait Little Bear\ntap 17\nwait Sea Stories\nquit\n");
        }
    }

    public class BrowseTests : IClassFixture<BrowseRun>
    {
        private readonly BrowseRun run;

        public BrowseTests(BrowseRun run) => this.run = run;

        private string After(string step) => HomeHost.After(run.Screens, step);

        [Fact]
        public void BannersOpenTheSeriesTheCollectionAndTheCmsPageTheyPointAt()
        {
            Assert.Contains("=== AssetPortraitPage ===", After("tap 14"));
            Assert.Contains("3. Low Tide", After("tap 14"));
            Assert.DoesNotContain("series_not_found", run.Screens);
            Assert.Contains("=== New this month · CollectionPage ===", After("tap 16"));
            Assert.DoesNotContain("Sea Stories", After("tap 16"));
            Assert.Contains("=== WebAndroidPage ===\nweb: http://portal.alritoplay.example:80/page/about?webView", After("tap 21"));
        }

        [Fact]
        public void ACategorySectionsSeeAllTheCollectionTabAndTheCatalogueTabListTheirTitles()
        {
            var kids = After("tap 49");
            Assert.Contains("=== For kids · CollectionPage ===", kids);
            Assert.Contains("Little Bear", kids);
            var collection = After("tap 4");
            foreach (var title in new[] { "City Lights 2", "Midnight Train", "Laugh Out Loud" })
                Assert.Contains(title, collection);
            Assert.DoesNotContain("Little Bear", collection);
            // The Catalogue tab's rows list their collections' titles, and each header opens its collection's page.
            Assert.Contains("\n  [13] The Long Road\n  [14] Laugh Out Loud\n  [15] Midnight Train\n  [16] City Lights 2\n[17] Local catalogue", After("tap 2"));
            Assert.Contains("\n  [18] Sea Stories\n  [19] Little Bear", After("tap 2"));
            Assert.Contains("=== VodsPage ===", After("tap 12"));
            Assert.DoesNotContain("Little Bear", After("tap 12"));
            Assert.Contains("=== VodsLocalPage ===", After("tap 17"));
            Assert.DoesNotContain("Midnight Train", After("tap 17"));
        }

        [Fact]
        public void TheMorePageListsItsPagesAndTheStaticPages()
        {
            var more = After("tap 5");
            foreach (var entry in new[] { "· About us\n", "· TV guide\n", "· Our shop\n", "· Help\n", "· Privacy\n" })
                Assert.Contains(entry, more);
            Assert.DoesNotContain("· My list", more);
            Assert.Contains("[launcher] open http://portal.alritoplay.example/shop", After("tap 19"));
            Assert.Contains("[launcher] open http://portal.alritoplay.example/page/faq", After("tap 22"));
        }

        [Fact]
        public void TheMorePagesCmsEntryShowsItsPortalPage()
        {
            Assert.Contains("=== About us · CmsPage ===\nweb: http://portal.alritoplay.example:80/page/about?webView", After("tap 13"));
        }
    }

    public class HelpTests
    {
        [Fact]
        public void SettingsHelpShowsTheCmsHelpTextWithoutItsMarkup()
        {
            var screens = StartTests.RunHost(StartTests.LogInAsAnna + "tap 7\nwait Help\ntap 12\nwait live TV from the guide\nquit\n");

            var help = HomeHost.After(screens, "tap 12");
            Assert.Contains("=== Help · HelpPage ===\nLog in from the toolbar with your e-mail and password.\nFilms and series play from their page, live TV from the guide.", help);
            Assert.DoesNotContain("<p>", help);
        }
    }
}
