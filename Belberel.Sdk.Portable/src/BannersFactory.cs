/*
 * Turns the banner results for one slot into sized banner tile models. CreateBannersAsync defaults
 * the slot and its template, then fetches tiles in one batch for every banner that has a tile id.
 * For each banner, a data service picked by the tile id prefix builds the model, and banners with
 * no service are dropped. A layout service chosen by template then sets one tile size and one
 * image size for all models, and appends server crop parameters, scaled by device density, to each
 * image URL.
 */
namespace Belberel.Sdk.Portable.Services.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Autofac.Features.Indexed;

    using VellaTix.Contracts.Messages;
    using Dordenor.Sdk.Abstractions.Tiles;
    using Dordenor.Sdk.Portable.Utils;
    using Dordenor.Video.Banners.Contracts.Messages;

    using VellaTix.Sdk.Abstractions.Data;
    using VellaTix.Sdk.Abstractions.Models;
    using VellaTix.Sdk.Abstractions.Services;
    using VellaTix.Sdk.Portable.Extensions;
    using VellaTix.Sdk.Portable.Infrastructure;

    public class BannersFactory : IBannersFactory
    {
        private readonly IBannerLayoutTemplateMapper bannerLayoutTemplateMapper;

        private readonly IScreenDimensionsManager screenDimensionsManager;

        private readonly ITilesApiConnector tilesApiConnector;

        /// <summary>
        /// Keyed by banner kind; a kind with no registered service has no entry.
        /// </summary>
        private readonly Dictionary<BannerDataServiceType, IBannerDataService> bannersDataServices;

        private readonly Dictionary<string, IBannerLayoutSizeService> bannerLayoutServices;

        public BannersFactory(ITilesApiConnector tilesApiConnector,
                              IBannerLayoutTemplateMapper bannerLayoutTemplateMapper,
                              IIndex<BannerDataServiceType, IBannerDataService> bannersDataServicesIndex,
                              IIndex<string, IBannerLayoutSizeService> bannerLayoutServicesIndex,
                              IScreenDimensionsManager screenDimensionsManager)
        {
            this.tilesApiConnector = tilesApiConnector;
            this.bannerLayoutTemplateMapper = bannerLayoutTemplateMapper;
            this.screenDimensionsManager = screenDimensionsManager;

            this.bannersDataServices = bannersDataServicesIndex.ToDictionary();
            // Keys are the constants declared in BelberelConstants.Banners.Layout, so slot templates
            // are looked up against those names.
            this.bannerLayoutServices = bannerLayoutServicesIndex.ToDictionary(typeof(BelberelConstants.Banners.Layout));
        }

        public async Task<IEnumerable<IBannerTileModel>> CreateBannersAsync(List<VellaTixBannerResult> bannerResults, SlotResult slotResult)
        {
            // Null or empty input returns an empty sequence before the tiles API is called.
            if (bannerResults == null || !bannerResults.Any())
            {
                return Enumerable.Empty<IBannerTileModel>();
            }

            // A null slot becomes a new SlotResult, and a blank template falls back to panorama;
            // the caller's slot object is changed when its template is blank.
            slotResult = slotResult ?? new SlotResult();
            if (string.IsNullOrWhiteSpace(slotResult.Template))
            {
                slotResult.Template = BelberelConstants.Banners.Layout.BannerPanorama;
            }

            // The type codename is the text before the first dot, e.g. "vod.123" gives "vod"; an
            // id with no dot passes the whole id.
            var tilesRequestParams = bannerResults
                .Where(b => !string.IsNullOrWhiteSpace(b.TileId))
                .Select(b => new TileIdTypePair(tileId: b.TileId, tileTypeCodename: b.TileId.Split('.').FirstOrDefault(), tileSubType:null ));

            var tiles = await this.tilesApiConnector.GetTilesAsync(tilesRequestParams);

            var template = this.bannerLayoutTemplateMapper.GetLayoutKind(slotResult.Template);

            var result = new List<IBannerTileModel>();

            foreach (var bannerResult in bannerResults)
            {
                var dataService = this.FindDataService(bannerResult);
                if (dataService != null)
                {
                    // The tile is matched by exact id; if none matches, null is passed on to the
                    // data service.
                    var bannerModel = dataService.CreateBanner(bannerResult, tiles.FirstOrDefault(t => t.Id == bannerResult.TileId), template);
                    bannerModel.Template = slotResult.Template;
                    result.Add(bannerModel);
                }
            }

            // An unknown template is logged to the console and falls back to the first layout
            // service. With none registered, the fallback is null, and the sizing and crop steps
            // are skipped.
            if (!bannerLayoutServices.TryGetValue(slotResult.Template, out IBannerLayoutSizeService layoutService))
            {
                System.Console.WriteLine("BannersFactory:CreateBannersAsync - banner template " + slotResult.Template +
                                         " not found!");
                layoutService = bannerLayoutServices.FirstOrDefault().Value;
            }

            if (layoutService != null)
            {
                // Sizes come from the count of built models, not of bannerResults, so dropped
                // banners are not counted.
                var bannerSize = layoutService.GetBannerSize(slotResult, result.Count);
                var imageSize = layoutService.GetBannerImageSize(slotResult, result.Count);
                foreach (var bannerTileModel in result)
                {
                    bannerTileModel.TileWidth = bannerSize.Width;
                    bannerTileModel.TileHeight = bannerSize.Height;
                    bannerTileModel.ImageWidth = imageSize.Width;
                    bannerTileModel.ImageHeight = imageSize.Height;

                    // Image sizes are scaled by DeviceDensity and truncated to int, e.g. 320 x 180
                    // at density 2.0 requests 640 x 360.
                    var cropMethod = ServerCropMethodType.FillAndCut;
                    var parameters = SizeUtil.GetParamsForServerCrop(cropMethod,
                                                                     (int)(bannerTileModel.ImageWidth * this.screenDimensionsManager.DeviceDensity),
                                                                     (int)(bannerTileModel.ImageHeight * this.screenDimensionsManager.DeviceDensity));

                    bannerTileModel.ImageUrl += parameters;
                }
            }

            return result;
        }

        private IBannerDataService FindDataService(VellaTixBannerResult bannerResult)
        {
            // Only ids with exactly two dot-separated parts are classified, and the prefix is
            // lower-cased. So "VOD.42" maps to Vod, while "vod.4.2" or a null id falls to None.
            var dataServiceType = BannerDataServiceType.None;

            var bannerType = string.Empty;
            var idInfo = bannerResult.TileId?.Split('.');
            if (idInfo != null && idInfo.Count() == 2)
            {
                bannerType = idInfo[0].ToLower();
            }

            switch (bannerType)
            {
                case "prg":
                    dataServiceType = BannerDataServiceType.Program;
                    break;
                case "vod":
                    dataServiceType = BannerDataServiceType.Vod;
                    break;
                default:
                    dataServiceType = BannerDataServiceType.None;
                    break;
            }

            // A missing entry leaves the out value null, so the caller skips that banner.
            bannersDataServices.TryGetValue(dataServiceType, out IBannerDataService bannerDataService);
            return bannerDataService;
        }
    }
}
