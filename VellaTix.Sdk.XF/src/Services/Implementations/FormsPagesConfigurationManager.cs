/*
 * Builds the app's navigation model from page configuration. The constructor prepares a table that
 * maps template codenames to page types and parameter templates. RegisterViews merges
 * platform-supplied items with the default config, drops duplicates and unmapped templates, and
 * turns the rest into view definitions. The tab, more-page and context-menu properties then filter
 * those definitions by menu flags and by whether the user is logged in, each time they are read.
 * RegisterViews must run before any of those properties is read, because ViewsDefinitions stays
 * null until then. Parameter templates are shared objects that GetParameters adjusts per config
 * item before handing out their ShallowCopy result.
 */
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class FormsPagesConfigurationManager : IViewsConfigurationManager<IViewDefinition>
    {
        /// <summary>
        /// Default parameter templates keyed by internal name; GetPageTypesMap reuses these same
        /// instances, so changes GetParameters makes through pageTypesMap show up here too.
        /// </summary>
        protected readonly IDictionary<string, BaseViewParameters> pageParams;
        /// <summary>
        /// Maps a config item's TemplateCodename to the page type to show and its parameter
        /// template; a null type (ContextMenu, Redirect) keeps the item out of the tab list.
        /// RegisterViews adds or replaces entries from CustomPageTypesMap, and those changes remain
        /// for later calls.
        /// </summary>
        protected readonly IDictionary<string, ValueTuple<Type, BaseViewParameters>> pageTypesMap;
        protected readonly ITilesLayoutService tilesLayoutService;

        private readonly IPagesConfig defaultPagesConfig;
        private readonly IUserManager userManager;
        /// <summary>
        /// Field initializers run before the constructor body, so GetPageTypesMap already sees this
        /// value when choosing the settings page; it is read once per instance from the current
        /// application's resources.
        /// </summary>
        protected readonly bool isMasterDetailSettingsPageEnabled = Application.Current.Resources.GetResourceOrDefault<bool>("IsMasterDetailSettingsPageEnabled");

        /// <summary>
        /// Upper bound on tab entries; qualifying items after the fifth, in ViewsDefinitions order,
        /// are left out of CurrentTabViewsDefinitions.
        /// </summary>
        private const int MaxNumberOfTabs = 5;

        /// <summary>
        /// Keys looked up in a config item's Parameters dictionary, both for the duplicate key in
        /// RegisterViews and for filling parameters in GetParameters.
        /// </summary>
        private const string PageCodenameKey = "PageCodename";
        private const string UrlKey = "Url";
        private const string IconCodeKey = "IconCode";
        private const string OrCategoryCodenamesKey = "OrCategoryCodenames";

        public FormsPagesConfigurationManager(IIndex<string, IPagesConfig> pagesConfigs,
                                              IUserManager userManager,
                                              ITilesLayoutService tilesLayoutService)
        {
            this.userManager = userManager;
            this.tilesLayoutService = tilesLayoutService;

            // RegisterViews needs this entry, since it calls GetPagesConfig on the stored config
            // without a null check.
            pagesConfigs.TryGetValue("DefaultPageConfig", out var pagesConfig);
            this.defaultPagesConfig = pagesConfig;
            // Order matters: GetPageTypesMap indexes pageParams for the Vods, LocalVods, Svods,
            // Product and Collection entries, so pageParams must be built first. Both methods are
            // virtual, so a subclass override runs before that subclass's own constructor body.
            pageParams = GetPageParamsDictionary();
            pageTypesMap = GetPageTypesMap();
        }

        public IEnumerable<IViewDefinition> ViewsDefinitions { get; private set; }

        public IEnumerable<IViewDefinition> CurrentTabViewsDefinitions
        {
            get
            {
                // Login state is checked when the property is read, and the result is a deferred
                // query over ViewsDefinitions. Tabs need a non-null ViewType, and a definition
                // marked Both shows for guests and users alike; for example, with seven visible
                // menu items only the first five become tabs.
                return userManager.IsLoggedIn
                           ? ViewsDefinitions.Where(p => p.IsInMenu && p.ViewType != null && (p.VisibilityForUser == SectionTarget.Both || p.VisibilityForUser == SectionTarget.User)).Take(MaxNumberOfTabs)
                           : ViewsDefinitions.Where(p => p.IsInMenu && p.ViewType != null && (p.VisibilityForUser == SectionTarget.Both || p.VisibilityForUser == SectionTarget.Guest)).Take(MaxNumberOfTabs);
            }
        }

        public IEnumerable<IViewDefinition> CurrentMorePageViewsDefinitions
        {
            get
            {
                // Unlike the tab list, entries without a ViewType (such as Redirect) are kept
                // here, and there is no count limit.
                return userManager.IsLoggedIn
                           ? ViewsDefinitions.Where(p => p.IsInMorePage && (p.VisibilityForUser == SectionTarget.Both || p.VisibilityForUser == SectionTarget.User))
                           : ViewsDefinitions.Where(p => p.IsInMorePage && (p.VisibilityForUser == SectionTarget.Both || p.VisibilityForUser == SectionTarget.Guest));
            }
        }

        public IEnumerable<IViewDefinition> CurrentContextMenuViewsDefinitions
        {
            get
            {
                // The first ContextMenu definition never appears here, because
                // ConfigureContextMenu clears its IsInContextMenu flag.
                return userManager.IsLoggedIn
                           ? ViewsDefinitions.Where(p => p.IsInContextMenu && (p.VisibilityForUser == SectionTarget.Both || p.VisibilityForUser == SectionTarget.User))
                           : ViewsDefinitions.Where(p => p.IsInContextMenu && (p.VisibilityForUser == SectionTarget.Both || p.VisibilityForUser == SectionTarget.Guest));
            }
        }

        /// <summary>
        /// Set by ConfigureContextMenu only when at least one other definition belongs in the
        /// context menu; otherwise it keeps its earlier value, which is null on first registration.
        /// </summary>
        public IViewDefinition ContextMenuDefinition { get; private set; }

        /// <summary>
        /// Null unless a subclass overrides it; its entries are written into pageTypesMap on each
        /// RegisterViews call, replacing built-in mappings with the same codename.
        /// </summary>
        protected virtual IDictionary<string, (Type type, BaseViewParameters parameters)> CustomPageTypesMap { get; }

        public void RegisterViews(PlatformPagesConfigItems platformPagesConfig)
        {
            var config = new List<PageConfigItem>();

            if (platformPagesConfig != null)
            {
                // Platform items are placed ahead of the defaults in the list that is deduplicated
                // below.
                config.AddRange(platformPagesConfig);
            }

            config.AddRange(defaultPagesConfig.GetPagesConfig());

            // Deduplicates by a (template, discriminator) key: ListOfLists and Cms use the
            // PageCodename parameter, Redirect its Url, Collection its OriginalName, Vods its
            // OrCategoryCodenames, and any other template an empty string, so such a template
            // appears at most once. For example, two Cms items with PageCodename "news" and "faq"
            // both stay, while two NowOnTv items collapse into one; ListOfLists items with no
            // PageCodename share one key.
            config = config.Distinct(p => p.TemplateCodename == "ListOfLists" && p.Parameters != null && p.Parameters.TryGetValue(PageCodenameKey, out var codename)
                                              ? (p.TemplateCodename, codename)
                                              : p.TemplateCodename == "Cms" && p.Parameters != null && p.Parameters.TryGetValue(PageCodenameKey, out codename)
                                                  ? (p.TemplateCodename, codename)
                                                  : p.TemplateCodename == "Redirect" && p.Parameters != null && p.Parameters.TryGetValue(UrlKey, out var url)
                                                      ? (p.TemplateCodename, url)
                                                      : p.TemplateCodename == "Collection"
                                                          ? (p.TemplateCodename, p.OriginalName)
                                                          : p.TemplateCodename == "Vods" && p.Parameters != null && p.Parameters.TryGetValue(OrCategoryCodenamesKey, out var orCategoryCodenames)
                                                              ? (p.TemplateCodename, orCategoryCodenames)
                                                              : (p.TemplateCodename, string.Empty))
                            .ToList();

            // Custom mappings are applied before filtering, so templates known only to a subclass
            // survive the ContainsKey check below.
            if (CustomPageTypesMap != null)
            {
                foreach (var pageType in CustomPageTypesMap)
                {
                    pageTypesMap[pageType.Key] = pageType.Value;
                }
            }

            // Items whose template has no mapping are dropped without logging. The nested Data
            // initializer sets Config and Parameters on the Data object the ViewDefinition already
            // holds rather than replacing it; Config falls back to an empty dictionary.
            var availableConfigItems = config
                                       .Where(p => pageTypesMap.ContainsKey(p.TemplateCodename))
                                       .Select(p => new ViewDefinition
                                                    {
                                                        Name = p.Name,
                                                        IsInMenu = p.IsInMenu,
                                                        IsInMorePage = p.IsInMorePage,
                                                        IsInContextMenu = p.IsInContextMenu,
                                                        ViewType = pageTypesMap[p.TemplateCodename].Item1,
                                                        Data =
                                                        {
                                                            Config = p.Parameters ?? new Dictionary<string, string>(),
                                                            Parameters = GetParameters(p)
                                                        },
                                                        TemplateCodename = p.TemplateCodename,
                                                        VisibilityForUser = (VellaTix.Sdk.Abstractions.Contracts.Messages.SectionTarget)p.VisibilityForUser
                                                    })
                                       .ToList();
            // Runs before ViewsDefinitions is published, so the context-menu item's flags are
            // already cleared when the filtering properties read them.
            ConfigureContextMenu(availableConfigItems);

            ViewsDefinitions = availableConfigItems;
        }

        protected virtual IDictionary<string, BaseViewParameters> GetPageParamsDictionary()
        {
            // Keys here are internal names, not template codenames: the LocalVods template uses
            // the VodsLocal entry. The CollectionCodename values set here are replaced by
            // GetParameters with each config item's CollectionCodename.
            var viewParams = new Dictionary<string, BaseViewParameters>
                             {
                                 ["Vods"] = new VodsPageParameters("Vods")
                                            {
                                                LayoutKind = "recommended-vod-asset",
                                                CollectionCodename = "vods"
                                            },
                                 ["VodsLocal"] = new VodsPageParameters("VodsLocal")
                                                 {
                                                     LayoutKind = "recommended-vod-asset",
                                                     CollectionCodename = "local-vods"
                                                 },
                                 ["Svods"] = new VodsPageParameters("Svods")
                                             {
                                                 LayoutKind = "recommended-vod-asset",
                                                 ProductType = VellaTix.Sdk.Abstractions.Contracts.Messages.ProductType.SVod,
                                                 ShowPurchasedVods = true
                                             },
                                 ["Product"] = new ProductPageParameters("Product")
                                               {
                                                   LayoutKind = "recommended-vod-asset"
                                               },
                                 ["Collection"] = new VodsPageParameters("Collection")
                                                  {
                                                      LayoutKind = "recommended-vod-asset"
                                                  }
                             };
            return viewParams;
        }

        protected virtual IDictionary<string, (Type type, BaseViewParameters parameters)> GetPageTypesMap()
        {
            // Device idiom, runtime platform and the master-detail flag are evaluated once, when
            // the map is built. When the master-detail settings resource is true, the landscape
            // settings page is used on every platform; otherwise iOS gets the portrait page and
            // other platforms the Android one.
            var viewParams = new Dictionary<string, (Type type, BaseViewParameters parameters)>
                             {
                                 // ContextMenu and Redirect map to a null type, so they yield
                                 // definitions but never tabs; Redirect's target comes from its
                                 // Url parameter in GetParameters.
                                 ["ListOfLists"] = (typeof(ListOfListsPage), new MainViewParameters("ListOfLists")),
                                 ["NowOnTv"] = (typeof(NowOnTvPage), new BaseViewParameters("NowOnTv")),
                                 ["TvGuide"] = (typeof(TvGuideByHoursPage), new BaseViewParameters("TvGuideByHours")),
                                 ["Vods"] = (typeof(VodsPage), pageParams["Vods"]),
                                 ["LocalVods"] = (typeof(VodsLocalPage), pageParams["VodsLocal"]),
                                 ["Svods"] = (typeof(SvodsPage), pageParams["Svods"]),
                                 ["Product"] = (typeof(ProductPage), pageParams["Product"]),
                                 ["Collection"] = (typeof(CollectionPage), pageParams["Collection"]),
                                 ["Catalog"] = (typeof(CatalogPage), new BaseViewParameters("Catalog")),
                                 ["OneChannelPage"] = Device.Idiom == TargetIdiom.Tablet
                                                          ? (typeof(OneChannelLandscapePage), new BaseViewParameters("OneChannel"))
                                                          : (typeof(OneChannelPortraitPage), new BaseViewParameters("OneChannel")),
                                 ["MySettings"] = isMasterDetailSettingsPageEnabled
                                                      ? (typeof(SettingsIosLandscapePage), new BaseViewParameters("Settings"))
                                                      : Device.RuntimePlatform == Device.iOS
                                                          ? (typeof(SettingsIosPortraitPage), new BaseViewParameters("Settings"))
                                                          : (typeof(SettingsAndroidPage), new BaseViewParameters("Settings")),
                                 ["MorePage"] = (typeof(MorePage), new BaseViewParameters("More")),
                                 ["PriceListPage"] = (typeof(PriceListPage), new BaseViewParameters("PriceList")),
                                 ["PromoCodePage"] = (typeof(PromoCodePage), new BaseViewParameters("PromoCode")),
                                 ["LanguageChange"] = (typeof(LanguageChangePage), new BaseViewParameters("LanguageChange", ViewNavigationType.Modal)),
                                 ["ContextMenu"] = (null, new BaseViewParameters(null)),
                                 ["SystemPage"] = Device.RuntimePlatform == Device.iOS
                                                      ? (typeof(SystemIosPage), new BaseViewParameters("System"))
                                                      : (typeof(SystemAndroidPage), new BaseViewParameters("System")),
                                 ["Cms"] = (typeof(CmsPage), new CmsViewParameters("Cms")),
                                 ["Favourites"] = (typeof(FavoritesPage), new BaseViewParameters("Favorites")),
                                 ["Redirect"] = (null, new RedirectViewParameters()),
                                 ["LoginOnTv"] = (typeof(AtvLoginCodePage), new BaseViewParameters("AtvLoginCode"))
                             };
            return viewParams;
        }

        /// <summary>
        /// Контекстное меню пытается отобразиться как элемент навигации. Убираем дефолтное отображение
        /// </summary>
        /// <param name="viewDefinition">Описание вкладок приложения</param>
        private void ConfigureContextMenu(IEnumerable<IViewDefinition> viewDefinition)
        {
            // Only the first ContextMenu definition is handled; any further ones keep their flags.
            var im = viewDefinition.FirstOrDefault(p => p.TemplateCodename == "ContextMenu");
            if (im != null)
            {
                // The flags are cleared before the Any check below, so the context-menu definition
                // itself never counts as a context-menu entry.
                im.IsInContextMenu = false;
                im.IsInMenu = false;
                im.IsInMorePage = false;
            }

            if (im != null)
            {
                if (viewDefinition.Any(p => p.IsInContextMenu))
                {
                    ContextMenuDefinition = im;
                }
            }
        }

        private BaseViewParameters GetParameters(PageConfigItem config)
        {
            // Unknown templates get fresh default parameters; RegisterViews filters them out
            // earlier, so every item it passes in has a mapping.
            if (!pageTypesMap.TryGetValue(config.TemplateCodename, out var pageData))
            {
                Logger.WriteLine($"Empty Parameters for template {config.TemplateCodename}");
                return new BaseViewParameters();
            }

            // This is the shared template instance from pageTypesMap, so the assignments below
            // change it for every later item of the same template until they are overwritten.
            var parameters = pageData.Item2;

            if (parameters is MainViewParameters mvp
                && config.Parameters != null
                && config.Parameters.TryGetValue(PageCodenameKey, out var pageCodename))
            {
                mvp.MainViewCodename = pageCodename;
            }
            else if (parameters is CmsViewParameters cvp
                     && config.Parameters != null
                     && config.Parameters.TryGetValue(PageCodenameKey, out pageCodename))
            {
                cvp.CmsViewCodename = pageCodename;
            }
            else if (parameters is RedirectViewParameters rvp
                     && config.Parameters != null
                     && config.Parameters.TryGetValue(UrlKey, out var url))
            {
                rvp.Url = url;
            }
            else if (parameters is VodsPageParameters vodsParameters)
            {
                // Unlike the branches above, this applies even when Parameters is null:
                // CollectionCodename always takes the item's value, and CategoryCodename is reset
                // to null when absent, so one Vods item's category does not carry over to the
                // next.
                vodsParameters.CollectionCodename = config.CollectionCodename;
                if (config.Parameters != null && config.Parameters.TryGetValue(OrCategoryCodenamesKey, out var orCategoryCodenames))
                {
                    vodsParameters.CategoryCodename = orCategoryCodenames;
                }
                else
                {
                    vodsParameters.CategoryCodename = null;
                }
            }

            // IconCode is parsed as hexadecimal: "e900" gives 0xE900 (59648), stored as the char
            // U+E900. A string that is not valid hex makes Convert.ToInt32 throw, which is caught
            // and logged, leaving IconCode at whatever the shared instance held before.
            if (parameters != null &&
                config.Parameters != null &&
                config.Parameters.TryGetValue(IconCodeKey, out var iconCode))
            {
                try
                {
                    parameters.IconCode = (char) Convert.ToInt32(iconCode, 16);
                }
                catch (Exception)
                {
                    Logger.WriteLine($"Cannot convert string '{iconCode}' into glyph codename");
                }
            }

            // Each definition receives the result of ShallowCopy on the shared template; a null
            // template, possible only through an override or CustomPageTypesMap, gives null.
            return parameters?.ShallowCopy();
        }
    }
}
