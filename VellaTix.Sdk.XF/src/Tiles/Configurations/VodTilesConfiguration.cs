/*
 * Declares the "vod" tile type and the layouts for VOD assets and VOD recommendations.
 * LoadTilesDescription maps VellaTixVodTile to VodDataModel under mobile kind "vod-asset". That
 * matches the first layout, which has TalladexAssetModel as tile type and no view cell. The other
 * three layouts all use RecommendationTileModel. The last one is also passed to
 * ITilesLayoutService.GenerateTileLayouts, whose results are appended after the four listed
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Contracts.Messages;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class VodTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        private readonly ITilesLayoutService tilesLayoutService;

        public VodTilesConfiguration(ITilesLayoutService tilesLayoutService)
        {
            this.tilesLayoutService = tilesLayoutService;
        }

        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var tileDescription = new TileDescription
            {
                ApiModelType = typeof(VellaTixVodTile),
                DataModelType = typeof(VodDataModel),
                MobileKind = "vod-asset",
                Type = "vod"
            };

            return new List<TileDescription> { tileDescription };
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var vodAsset = new TileLayoutDescription
            {
                MobileLayoutKind = "vod-asset",
                TileType = typeof(TalladexAssetModel)
            };

            // Guest landing-page hits use a fixed poster width from CalleLinConstants and a tall
            // image, not a resource key.
            var connectHits = new TileLayoutDescription
            {
                MobileLayoutKind = "landingpageguest-hits",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidth = CalleLinConstants.Sizes.MediumPosterTileWidth, 
                ImageRole = ImageRole.Tall,
            };

            // Overlay cell with the fixed photo width and a square image; the EPG counterpart in
            // RecommendedTilesConfiguration uses the same width with a wide image.
            var recommendedVodOnAsset = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-vod-on-now-on-tv",
                ViewCellType = typeof(OverlayAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidth = CalleLinConstants.Sizes.MediumPhotoTileWidth, 
                ImageRole = ImageRole.Square,
            };

            var recommendedVodAsset = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-vod-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "VodTileWidth",
                ImageRole = ImageRole.Tall,
            };

            // recommendedVodAsset is both listed and expanded, so the caller receives it alongside
            // its generated layouts.
            var viewCells = tilesLayoutService.GenerateTileLayouts(recommendedVodAsset);

            return new List<TileLayoutDescription>
            {
                vodAsset,
                connectHits,
                recommendedVodOnAsset,
                recommendedVodAsset
            }.Concat(viewCells);
        }
    }
}
