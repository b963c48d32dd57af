/*
 * Subclasses the SDK main page service so that Beltetec changes only how a tile's layout kind is
 * chosen for a section on the main page. The constructor passes every dependency straight to the
 * base class. GetLayoutType checks the section template's custom codename and the tile's type code
 * to pick a base layout name. It then hands that name to the inherited tiles layout service,
 * together with the template's size and image role, and returns whatever that service resolves.
 */
using Autofac;
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Models;
using SectionTemplate = VellaTix.Sdk.Abstractions.Contracts.Messages.SectionTemplate;

namespace Beltetec.XF.Services.Implementations
{
    public class BeltetecMainPageService : MainPageService {
        /// <summary>
        /// Takes the same eighteen dependencies as the base constructor, in the same order, and
        /// adds no logic of its own. The tilesLayoutService used in GetLayoutType is the base class
        /// member filled from this argument.
        /// </summary>
        public BeltetecMainPageService(IBannersFactory bannersFactory,
            IBannersService bannersService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContinueContentsManager continueContentsManager,
            ILocalPvrRecordingsManager localPvrRecordingsManager,
            INetworkPvrRecordingsManager networkPvrRecordingsManager,
            INowOnTvTilesService nowOnTvTilesService,
            IPageApiService pageApiService,
            IResponseHandler responseHandler,
            IStringsService stringsService,
            ITileModelFactory tileModelFactory,
            IUserManager userManager,
            IUserTransactionsService userTransactionsService,
            IVodService vodService,
            ITilesLayoutService tilesLayoutService,
            ILifetimeScope scope,
            IDeviceConfig deviceConfig,
            ITilesApiConnector tilesApiConnector) : base(bannersFactory,
                                        bannersService,
                                        configurationContainer,
                                        continueContentsManager,
                                        localPvrRecordingsManager,
                                        networkPvrRecordingsManager,
                                        nowOnTvTilesService,
                                        pageApiService,
                                        responseHandler,
                                        stringsService,
                                        tileModelFactory,
                                        userManager,
                                        userTransactionsService,
                                        vodService,
                                        tilesLayoutService,
                                        scope,
                                        deviceConfig,
                                        tilesApiConnector)
        {
        }
        /// <summary>
        /// Chooses a base layout kind from the section template and tile type, then resolves it for
        /// the template's size and image role.
        /// </summary>
        protected override string GetLayoutType(BaseTileResult tile, SectionTemplate template)
        {
            // Each switch has a default case, so type is assigned on every path before the return
            // reads it.
            string type;
            // The image-only kinds must match the MobileLayoutKind values registered in
            // BeltetecTilesConfiguration, or no layout will be found for them.
            if (template.CustomCodename == "imageOnly")
            {
                // The tile codes are compared case-sensitively, so "VOD" or a null Type lands on
                // the default epg kind.
                switch (tile.Type)
                {
                    case "vod":
                        type = "recommended-vod-asset-image-only";
                        break;
                    case "prg":
                        type = "recommended-epg-asset-image-only";
                        break;
                    case "ser":
                        type = "recommended-series-asset-image-only";
                        break;
                    // Any unknown tile type falls back to the epg layout in both branches.
                    default:
                        type = "recommended-epg-asset-image-only";
                        break;
                }
            }
            else
            {
                // This branch runs for every codename other than the exact, case-sensitive
                // "imageOnly", including a null codename.
                switch (tile.Type)
                {
                    case "vod":
                        type = "recommended-vod-asset";
                        break;
                    case "prg":
                        type = "recommended-epg-asset";
                        break;
                    case "ser":
                        // Series tiles in the standard branch use the "ser" spelling, while the
                        // image-only kind spells out "series".
                        type = "recommended-ser-asset";
                        break;
                    default:
                        type = "recommended-epg-asset";
                        break;
                }
            }

            // For example, a "ser" tile in a standard template passes "recommended-ser-asset" with
            // that template's Size and ImageRole. The forms pages manager makes the same call with
            // fixed TileSize.Standard and ImageRole.Imageoriginal.
            return tilesLayoutService.GetLayoutKind(type, template.Size, template.ImageRole);
        }
    }
}
