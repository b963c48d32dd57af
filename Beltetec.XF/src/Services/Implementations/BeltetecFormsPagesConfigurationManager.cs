/*
 * Overrides the base pages-configuration manager's page-parameter lookup with five entries keyed
 * by page name: Vods, VodsLocal, Svods, Product and Collection. Each parameters object is
 * constructed with the same name as its key. Layout kinds come either from the inherited
 * tilesLayoutService or from the literal "recommended-vod-asset".
 */
using Autofac.Features.Indexed;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Services.Implementations;
using System.Collections.Generic;
using ProductType = VellaTix.Sdk.Abstractions.Contracts.Messages.ProductType;

namespace Beltetec.XF.Services.Implementations {
    public class BeltetecFormsPagesConfigurationManager : FormsPagesConfigurationManager
    {
        /// <summary>
        /// All three dependencies go straight to the base constructor; this class keeps no state of
        /// its own.
        /// </summary>
        public BeltetecFormsPagesConfigurationManager(IIndex<string, IPagesConfig> pagesConfigs, IUserManager userManager, ITilesLayoutService tilesLayoutService) : base(pagesConfigs, userManager, tilesLayoutService)
        {
        }

        protected override IDictionary<string, BaseViewParameters> GetPageParamsDictionary()
        {
            // Built fresh on each call. Dictionary.Add throws on a repeated key, so each page name
            // may appear only once.
            Dictionary<string, BaseViewParameters> viewParametersDictionary = new Dictionary<string, BaseViewParameters>();

            viewParametersDictionary.Add("Vods", new VodsPageParameters("Vods")
            {
                LayoutKind = tilesLayoutService.GetLayoutKind("recommended-vod-asset", TileSize.Standard, ImageRole.Imageoriginal),
                CollectionCodename = "vods"
            });
            viewParametersDictionary.Add("VodsLocal", new VodsPageParameters("VodsLocal")
            {
                LayoutKind = tilesLayoutService.GetLayoutKind("recommended-vod-asset", TileSize.Standard, ImageRole.Imageoriginal),
                CollectionCodename = "local-vods"
            });
            // Svods has no CollectionCodename. It is selected by ProductType.Svod with purchased
            // VODs shown, and it uses the literal layout kind rather than a resolved one.
            viewParametersDictionary.Add("Svods", new VodsPageParameters("Svods")
            {
                LayoutKind = "recommended-vod-asset",
                ProductType = ProductType.Svod,
                ShowPurchasedVods = true
            });
            viewParametersDictionary.Add("Product", new ProductPageParameters("Product")
            {
                LayoutKind = "recommended-vod-asset",
                CollectionCodename = "vods"
            });
            // Collection sets only the layout kind and no collection codename.
            viewParametersDictionary.Add("Collection", new VodsPageParameters("Collection")
            {
                LayoutKind = tilesLayoutService.GetLayoutKind("recommended-vod-asset", TileSize.Standard, ImageRole.Imageoriginal)
            });

            return viewParametersDictionary;
        }
    }
}
