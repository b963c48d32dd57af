/*
 * Turns banner results into sized banner tile models for one or several slots. Tile ids from every
 * banner are gathered, deduplicated and fetched in one connector call. Each banner is then handed
 * to the data service chosen by its TileId prefix, and the slot's template is stamped on it. A
 * layout service chosen by template sets the tile and image sizes and rewrites each image URL for
 * a server-side crop at the device's pixel density.
 */
using Autofac.Features.Indexed;
using VellaTix.Contracts.Messages;
using Dordenor.Video.Banners.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Tiles;
using SlotResult = Dordenor.Video.Banners.Contracts.Messages.SlotResult;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannersFactory : IBannersFactory
    {
        private readonly IBannerLayoutTemplateMapper bannerLayoutTemplateMapper;
        private readonly IScreenDimensionsManager screenDimensionsManager;
        private readonly ITilesApiConnector tilesApiConnector;

        /// <summary>
        /// Keyed by content type; FindDataService chooses among these.
        /// </summary>
        private readonly Dictionary<BannerDataServiceType, IBannerDataService> bannersDataServices;
        /// <summary>
        /// Keyed by slot template name, with a fallback to the first entry when a template is
        /// unknown.
        /// </summary>
        private readonly Dictionary<string, IBannerLayoutSizeService> bannerLayoutServices;

        public BannersFactory(ITilesApiConnector tilesApiConnector,
            IBannerLayoutTemplateMapper bannerLayoutTemplateMapper,
            IIndex<BannerDataServiceType, IBannerDataService> bannersDataServicesIndex,
            IIndex<string, IBannerLayoutSizeService> bannerLayoutServicesIndex,
            IScreenDimensionsManager screenDimensionsManager
            )
        {
            this.tilesApiConnector = tilesApiConnector;
            this.bannerLayoutTemplateMapper = bannerLayoutTemplateMapper;
            this.screenDimensionsManager = screenDimensionsManager;

            bannersDataServices = bannersDataServicesIndex.ToDictionary();
            bannerLayoutServices = bannerLayoutServicesIndex.ToDictionary(typeof(CalleLinConstants.Banners.Layout));
        }

        public async Task<IEnumerable<IBannerTileModel>> CreateBannersAsync(
            IEnumerable<VellaTixBannerResult> bannerResults,
            SlotResult slotResult)
        {
            // Tiles are fetched before any banner is built, because each banner looks up its tile
            // in this result.
            var tiles = await GetTilesAsync(bannerResults);
            return CreateBannersForSlot(slotResult, bannerResults, tiles);
        }

        /// <summary>
        /// Tiles for every slot come from one fetch. The result is keyed by slot codename, so
        /// records without a codename are left out, and a repeated codename keeps the banners of
        /// its last record.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<IBannerTileModel>>> CreateBannersAsync(IEnumerable<BannersData> bannersData)
        {
            var bannersForSections = new Dictionary<string, IEnumerable<IBannerTileModel>>();
            var tiles = await GetTilesAsync(bannersData?.Where((BannersData b) => b?.Banners != null).
                Select((BannersData b) => b?.Banners).ToArray());

            foreach (var bannersDataRecord in bannersData)
            {
                if(!string.IsNullOrEmpty(bannersDataRecord?.SlotResult?.Codename))
                {
                    bannersForSections[bannersDataRecord.SlotResult.Codename] =
                        CreateBannersForSlot(bannersDataRecord?.SlotResult, bannersDataRecord?.Banners, tiles);
                }
            }

            return bannersForSections;
        }

        /// <summary>
        /// Each non-null group contributes the banners that have a non-blank TileId. The id is the
        /// whole TileId and the type is the text before the first dot, so "prg.42" gives type
        /// "prg". Ids are then deduplicated, keeping the first occurrence.
        /// </summary>
        private async Task<IEnumerable<BaseTileDataModel>> GetTilesAsync(params IEnumerable<VellaTixBannerResult>[] bannersResultsGroups)
        {
            var tileIds = new List<TileIdTypePair>();
            foreach (var bannerGroup in bannersResultsGroups)
            {
                if (bannerGroup == null)
                {
                    continue;
                }
                tileIds.AddRange(
                    bannerGroup
                .Where(b => !string.IsNullOrWhiteSpace(b.TileId))
                .Select(
                    b => new TileIdTypePair(b.TileId, b.TileId.Split('.').FirstOrDefault(), (string)null)
                    )
                );
            }

            tileIds = tileIds.GroupBy(t => t.Id).Select(t => t.FirstOrDefault()).ToList();

            return await tilesApiConnector.GetTilesAsync(tileIds);
        }

        private IEnumerable<IBannerTileModel> CreateBannersForSlot(SlotResult slotResult,
            IEnumerable<VellaTixBannerResult> bannerResults,
            IEnumerable<BaseTileDataModel> tiles)
        {
            // A null or empty banner list gives an empty sequence, and no layout or template work
            // is done.
            if (!(bannerResults?.Any() ?? false))
            {
                return Enumerable.Empty<IBannerTileModel>();
            }

            // A null slot is replaced by a new one. A blank template is set to "BannerPanorama" on
            // the slot object itself, so a slot passed in by the caller is changed too.
            slotResult = slotResult ?? new SlotResult();
            if (string.IsNullOrWhiteSpace(slotResult.Template))
            {
                slotResult.Template = "BannerPanorama";

            }
            var layoutKind = bannerLayoutTemplateMapper.GetLayoutKind(slotResult.Template);
            IList<IBannerTileModel> banners = new List<IBannerTileModel>();

            foreach (var bannerResult in bannerResults)
            {
                var dataService = FindDataService(bannerResult);
                // Banners with no registered data service are dropped, so the count used for
                // sizing can be lower than the number of results.
                if (dataService == null)
                {
                    continue;
                }

                // When no tile has a matching Id, the service receives null and must build the
                // banner without tile data.
                var banner = dataService.CreateBanner(bannerResult, tiles.FirstOrDefault(t => t.Id == bannerResult.TileId), layoutKind);
                banner.Template = slotResult.Template;
                banners.Add(banner);
            }

            // For an unknown template, the entry returned first by the dictionary is used. If the
            // dictionary is empty, the default pair yields a null service and sizing is skipped.
            if (!bannerLayoutServices.TryGetValue(slotResult.Template, out var layoutService))
            {
                Logger.WriteLine($"BannersFactory:CreateBannersAsync - banner template {slotResult.Template} not found!");
                layoutService = bannerLayoutServices.FirstOrDefault().Value;
            }

            if (layoutService != null)
            {
                // Sizes depend on how many banners were actually built for this slot.
                var bannerSize = layoutService.GetBannerSize(banners.Count);
                var bannerImgSize = layoutService.GetBannerImageSize(banners.Count);
                foreach (var banner in banners)
                {
                    banner.TileWidth = bannerSize.Width;
                    banner.TileHeight = bannerSize.Height;

                    banner.ImageWidth = bannerImgSize.Width;
                    banner.ImageHeight = bannerImgSize.Height;

                    // Pixel sizes are the layout sizes times the device density, truncated. For
                    // example, an image 300 wide at density 2.5 is requested 750 pixels wide.
                    banner.ImageUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Crop,
                        (int)(banner.ImageWidth * screenDimensionsManager.DeviceDensity),
                        (int)(banner.ImageHeight * screenDimensionsManager.DeviceDensity),
                        banner.ImageUrl);
                }
            }

            return banners;
        }

        /// <summary>
        /// Only a TileId with exactly two dot-separated parts gives a type, taken from the
        /// lower-cased first part. "PRG.7" maps to Prg, while "prg.7.1", "42" or an unlisted prefix
        /// map to WithoutContent. The method returns null when no service is registered for the
        /// resulting type.
        /// </summary>
        private IBannerDataService FindDataService(VellaTixBannerResult bannerResult)
        {
            var bannerType = string.Empty;
            var split = bannerResult?.TileId?.Split('.');
            if (split != null && split.Count() == 2)
            {
                bannerType = split[0]?.ToLower();
            }
            bannersDataServices.TryGetValue(bannerType switch
            {
                "prg" => BannerDataServiceType.Prg,
                "vod" => BannerDataServiceType.Vod,
                "col" => BannerDataServiceType.Col,
                "ser" => BannerDataServiceType.Ser,
                "ssn" => BannerDataServiceType.Ssn,
                _ => BannerDataServiceType.WithoutContent
            }, out var dataService);
            return dataService;
        }

    }
}
