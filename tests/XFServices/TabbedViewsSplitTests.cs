/*
 * Checks how the Forms pages configuration manager splits one registered list of page items into
 * tabs, the More page and the context menu, first for a guest and then for a logged-in user. The
 * test builds an Autofac container whose only IPagesConfig, keyed as the default page config,
 * returns nothing, so the manager sees only the items passed to RegisterViews. A fake user manager
 * reads a captured flag on every IsLoggedIn call, so changing that flag switches the user state on
 * the same manager. The Item helper turns short arguments into configuration items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Features.Indexed;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services.Implementations;
using Xunit;
using PageConfigItem = VellaTix.Contracts.Configurations.PageConfigItem;
using PlatformPagesConfigItems = VellaTix.Sdk.Abstractions.Contracts.Messages.PlatformPagesConfigItems;
using SectionTarget = VellaTix.Contracts.Messages.SectionTarget;
using ViewSectionTarget = VellaTix.Sdk.Abstractions.Contracts.Messages.SectionTarget;

namespace Tests.XFServices
{
    /// <summary>
    /// The tabbed home's split of the configured pages (FormsPagesConfigurationManager, which
    /// TabbedPageManager reads): tabs (in menu, with a page, at most five), the More page and the
    /// context menu, each for the guest or the logged-in user.
    /// </summary>
    [Collection("Android device")]
    public class TabbedViewsSplitTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the Android device is started before every
        /// test in this class.
        /// </summary>
        public TabbedViewsSplitTests()
        {
            Tests.Droid.AndroidDevice.Start();
        }

        [Fact]
        public void PagesSplitIntoTabsMoreAndContextMenuPerUserState()
        {
            var loggedIn = false;
            // The lambda captures loggedIn and reads it at call time, so assigning loggedIn later
            // changes what IsLoggedIn returns without a new manager.
            var user = Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_IsLoggedIn"] = _ => loggedIn });
            var builder = new ContainerBuilder();
            // Keyed under "DefaultPageConfig" so the manager can look it up through IIndex; being
            // empty, it adds no pages of its own.
            builder.RegisterInstance<IPagesConfig>(new NoDefaultPages()).Keyed<IPagesConfig>("DefaultPageConfig");
            using var container = builder.Build();
            var manager = new FormsPagesConfigurationManager(container.Resolve<IIndex<string, IPagesConfig>>(), user, null);

            // Order matters: the tabs keep the first eligible menu items in this order, up to
            // five.
            manager.RegisterViews(new PlatformPagesConfigItems
            {
                Item("NowOnTv", SectionTarget.All, menu: true),
                Item("TvGuide", SectionTarget.All, menu: true),
                Item("ListOfLists", SectionTarget.Authenticated, menu: true, codename: "home"),
                Item("ListOfLists", SectionTarget.NonAuthenticated, menu: true, codename: "guest-home"),
                Item("Catalog", SectionTarget.All, menu: true),
                Item("Favourites", SectionTarget.Authenticated, menu: true),
                Item("PriceListPage", SectionTarget.All, menu: true),
                Item("PromoCodePage", SectionTarget.All, menu: true),
                Item("Redirect", SectionTarget.All, menu: true, url: "https://example.org"),
                Item("NoSuchTemplate", SectionTarget.All, menu: true),
                Item("MySettings", SectionTarget.All, more: true),
                Item("LanguageChange", SectionTarget.NonAuthenticated, more: true),
                Item("Cms", SectionTarget.All, contextMenu: true, codename: "help"),
                Item("ContextMenu", SectionTarget.All, menu: true, more: true, contextMenu: true),
            });

            // Unknown templates are dropped; the rest stay in configuration order.
            Assert.DoesNotContain(manager.ViewsDefinitions, v => v.TemplateCodename == "NoSuchTemplate");

            // The "ContextMenu" entry leaves every list and becomes the menu's own definition,
            // because another item is flagged for the context menu.
            Assert.Equal("ContextMenu", manager.ContextMenuDefinition?.TemplateCodename);

            // Guest: Favourites is for authenticated users only, so PriceListPage fills the fifth
            // slot and PromoCodePage, Redirect and later items are left out.
            loggedIn = false;
            Assert.Equal(
                new[] { "NowOnTv", "TvGuide", "ListOfLists", "Catalog", "PriceListPage" },
                manager.CurrentTabViewsDefinitions.Select(v => v.TemplateCodename));
            // The first tab's template resolves to its page type.
            Assert.Equal(typeof(NowOnTvPage), manager.CurrentTabViewsDefinitions.First().ViewType);
            // LanguageChange is guest-only, so it appears here but not after login.
            Assert.Equal(new[] { "MySettings", "LanguageChange" }, manager.CurrentMorePageViewsDefinitions.Select(v => v.TemplateCodename));
            Assert.Equal(new[] { "Cms" }, manager.CurrentContextMenuViewsDefinitions.Select(v => v.TemplateCodename));

            loggedIn = true;
            // Logged in: Favourites now qualifies and takes the fifth slot, pushing PriceListPage
            // out.
            Assert.Equal(
                new[] { "NowOnTv", "TvGuide", "ListOfLists", "Catalog", "Favourites" },
                manager.CurrentTabViewsDefinitions.Select(v => v.TemplateCodename));
            // Confirms the chosen ListOfLists is the authenticated "home" entry, not the guest
            // one.
            Assert.All(manager.CurrentTabViewsDefinitions, v => Assert.NotEqual(ViewSectionTarget.Guest, v.VisibilityForUser));
            Assert.Equal(new[] { "MySettings" }, manager.CurrentMorePageViewsDefinitions.Select(v => v.TemplateCodename));
            Assert.Equal(new[] { "Cms" }, manager.CurrentContextMenuViewsDefinitions.Select(v => v.TemplateCodename));
        }

        /// <summary>
        /// Builds a config item whose Name mirrors the template; codename and url become Parameters
        /// entries only when given, so absent values leave no key.
        /// </summary>
        private static PageConfigItem Item(string template, SectionTarget target, bool menu = false, bool more = false, bool contextMenu = false, string codename = null, string url = null)
        {
            var parameters = new Dictionary<string, string>();
            if (codename != null)
                parameters["PageCodename"] = codename;
            if (url != null)
                parameters["Url"] = url;
            return new PageConfigItem
            {
                TemplateCodename = template,
                Name = template,
                VisibilityForUser = target,
                IsInMenu = menu,
                IsInMorePage = more,
                IsInContextMenu = contextMenu,
                Parameters = parameters,
            };
        }

        /// <summary>
        /// Supplies an empty default so only the test's own items are registered.
        /// </summary>
        private class NoDefaultPages : IPagesConfig
        {
            public IEnumerable<PageConfigItem> GetPagesConfig() => new List<PageConfigItem>();
        }
    }
}
