/*
 * Turns a tap on a promotional banner into a single navigation action, chosen from the fields the
 * banner carries. HandleAsync reads the banner attached to an asset and builds a tuple of eight
 * flags. A switch then runs the first matching case in a fixed priority: external URL, collection,
 * single asset, product, page, category, season, CMS page. Subclasses decide when HandleAsync runs
 * and may act first, using the protected services they share with it. Most cases send an analytics
 * click event before navigating; the URL and page cases do not.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Commands
{
    public abstract class NavigateFromBannerAbstractCommand : AsyncCommand<AssetLiveData>
    {
        protected readonly IAnalyticsService analyticsService;
        protected readonly IAssetNavigationService assetNavigationService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IExternalLinksService externalLinksService;
        protected readonly INavigationService navigationService;
        protected readonly ITabbedPageManager tabbedPageManager;
        /// <summary>
        /// Private, unlike the other services, because only GetCmsWebPageModel reads it, to get the
        /// portal base URL.
        /// </summary>
        private readonly ISettingsManager settingsManager;

        protected NavigateFromBannerAbstractCommand(IAnalyticsService analyticsService,
                                                    IAssetNavigationService assetNavigationService,
                                                    IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                                                    IExternalLinksService externalLinksService,
                                                    INavigationService navigationService,
                                                    ITabbedPageManager tabbedPageManager,
                                                    ISettingsManager settingsManager)
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.configurationContainer = configurationContainer;
            this.externalLinksService = externalLinksService;
            this.navigationService = navigationService;
            this.tabbedPageManager = tabbedPageManager;
            this.settingsManager = settingsManager;
        }

        protected async Task HandleAsync(AssetLiveData assetLiveData)
        {
            var banner = assetLiveData.BannerLiveData;
            // A missing banner is treated as an unexpected state: Logger.Break is called and
            // nothing is navigated.
            if (banner is null)
            {
                Logger.Break("That shouldn't happen");
                return;
            }

            // The tile kind comes from case-insensitive substrings of TileId, so "COL-12" counts
            // as a collection and "ssn-3" as a season; an id holding both sets both flags, and the
            // collection case wins because it is tested first, while a null TileId gives false for
            // both.
            var hasCollectionAttached = banner.TileId?.Contains("col", StringComparison.OrdinalIgnoreCase) ?? false;
            var hasSeasonAttached = banner.TileId?.Contains("ssn", StringComparison.OrdinalIgnoreCase) ?? false;
            // hasAssetAttached holds only for a non-blank TileId that is neither collection nor
            // season, and every flag treats a whitespace-only string as absent.
            var attachments = (hasUrl: !string.IsNullOrWhiteSpace(banner.LinkUrl),
                               hasCollectionAttached,
                               hasSeasonAttached,
                               hasAssetAttached: !hasSeasonAttached && !hasCollectionAttached && !string.IsNullOrWhiteSpace(banner.TileId),
                               hasPageAttaced: !string.IsNullOrWhiteSpace(banner.PageCodename),
                               hasProductAttached: !string.IsNullOrWhiteSpace(banner.ProductCodename),
                               hasCategoryAttached: !string.IsNullOrWhiteSpace(banner.CategoryCodename),
                               hasCmsAttached: !string.IsNullOrWhiteSpace(banner.CmsCodename));

            // With no flag set the banner has no target, so the method returns before any event is
            // sent.
            if (!attachments.hasUrl && !attachments.hasCollectionAttached && !attachments.hasAssetAttached
                && !attachments.hasProductAttached && !attachments.hasCategoryAttached && !attachments.hasSeasonAttached
                && !attachments.hasPageAttaced && !attachments.hasCmsAttached)
            {
                return;
            }

            // Cases are tested top to bottom and only the first match runs, so with several
            // targets on one banner this order is the priority; reordering the cases changes where
            // users land.
            switch (attachments)
            {
                case (hasUrl: true, _, _, _, _, _, _, _):
                {
                    // A LinkUrl that is not an absolute URI does nothing, and because this case
                    // already matched, lower-priority targets on the same banner are not tried.
                    if (Uri.TryCreate(banner.LinkUrl, UriKind.Absolute, out var uri))
                    {
                        await externalLinksService.OpenDeviceBrowserScreenAsync(uri, string.Empty);
                    }
                    break;
                }

                case (_, hasCollectionAttached: true, _, _, _, _, _, _):
                {
                    // The collection is addressed by ContentCodename, not by the TileId that
                    // selected this case, and the banner title is passed as the page title.
                    var pageParameters = new VodsPageParameters("Collection")
                    {
                        CollectionCodename = banner.ContentCodename,
                        Title = banner.Title
                    };

                    analyticsService.SendEvent("Navigation", "Click", $"Collection|{banner.ContentCodename}");
                    await navigationService.NavigationPages.NavigateToAsync("Collection", pageParameters);
                    break;
                }

                case (_, _, _, hasAssetAttached: true, _, _, _, _):
                {
                    analyticsService.SendEvent("Navigation", "Click", $"Asset|{banner.TileId}");
                    await assetNavigationService.NavigateAsync(banner.TileId);
                    break;
                }

                case (_, _, _, _, _, hasProductAttached: true, _, _):
                {
                    var pageParameters = new ProductPageParameters("Vods")
                    {
                        ProductCodename = banner.ProductCodename
                    };

                    analyticsService.SendEvent("Navigation", "Click", $"Product|{banner.ProductCodename}");
                    await navigationService.NavigationPages.NavigateToAsync("Product", pageParameters);
                    break;
                }

                case (_, _, _, _, hasPageAttaced: true, _, _, _):
                {
                    // The page is first sought among tabs hosting a ListOfListsViewModel; only
                    // when GoToTabAsync returns false is a new ListOfLists page pushed with the
                    // codename.
                    var goToTab = await tabbedPageManager.GoToTabAsync(typeof(ListOfListsViewModel), banner.PageCodename);
                    if (!goToTab)
                    {
                        var pageParameters = new MainViewParameters("ListOfLists")
                        {
                            MainViewCodename = banner.PageCodename
                        };

                        await navigationService.NavigationPages.NavigateToAsync("ListOfLists", pageParameters);
                    }
                    break;
                }

                case (_, _, _, _, _, _, hasCategoryAttached: true, _):
                {
                    string localVodsCodename = null;
                    // With local VODs enabled the Vods page also receives the "local-vods"
                    // collection codename next to the category; otherwise CollectionCodename stays
                    // null.
                    if (configurationContainer.Configuration.AreVodsLocalEnabled)
                    {
                        localVodsCodename = "local-vods";
                    }

                    var pageParameters = new VodsPageParameters("Vods")
                    {
                        CategoryCodename = banner.CategoryCodename,
                        CollectionCodename = localVodsCodename
                    };

                    analyticsService.SendEvent("Navigation", "Click", $"Category|{banner.CategoryCodename}");
                    await navigationService.NavigationPages.NavigateToAsync("Vods", pageParameters);
                    break;
                }

                case (_, _, hasSeasonAttached: true, _, _, _, _, _):
                {
                    // Seasons use the same asset navigation with the full TileId, but rank below
                    // product, page and category targets because this case comes later.
                    analyticsService.SendEvent("Navigation", "Click", $"Asset|{banner.TileId}");
                    await assetNavigationService.NavigateAsync(banner.TileId);
                    break;
                }

                case (_, _, _, _, _, _, _, hasCmsAttached: true):
                {
                    var webPageModel = GetCmsWebPageModel(banner);
                    analyticsService.SendEvent("Navigation", "Click", $"CMS|{banner.CmsCodename}");
                    await navigationService.NavigationPages.NavigateToAsync("Web", webPageModel);
                    break;
                }
            }
        }

        /// <summary>
        /// UriBuilder keeps the scheme and host of the portal setting but replaces its path and
        /// query, so codename "help" gives path "page/help" and query "webView" whatever path the
        /// setting held; a setting that is not a string reaches UriBuilder as null.
        /// </summary>
        private WebPageModel GetCmsWebPageModel(BannerLiveData banner)
        {
            var url = settingsManager.GetSetting("Video.Urls.PortalUrl") as string;
            var uriBuilder = new UriBuilder(url)
            {
                Path = $"page/{banner.CmsCodename}",
                Query = "webView"
            };

            var webPageModel = new WebPageModel()
            {
                Url = uriBuilder.ToString()
            };

            return webPageModel;
        }
    }
}
