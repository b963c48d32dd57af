/*
 * Supplies layouts for recommendation tiles on now-on-TV, EPG, VOD and series screens, and
 * declares no tile types. The constructor takes an ITilesLayoutService, which LoadTilesLayouts
 * uses to expand the EPG and series descriptions into further layouts. Three descriptions are
 * returned as written. The EPG and series ones are not returned themselves; only what
 * GenerateTileLayouts produces from them is appended after.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class RecommendedTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        private readonly ITilesLayoutService tilesLayoutService;

        public RecommendedTilesConfiguration(ITilesLayoutService tilesLayoutService)
        {
            this.tilesLayoutService = tilesLayoutService;
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // The container entry has only a view cell, no tile model.
            var assetRecommendationViewCell = new TileLayoutDescription
            {
                MobileLayoutKind = "recommendations-container",
                ViewCellType = typeof(RecommendationsContainerCell)
            };

            // Uses a fixed width from CalleLinConstants and a wide image, while the regular EPG
            // and series cells name the width resource key "CollectionTileWidth" instead.
            var specificEpgViewCellOnNowOnTv = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-epg-on-now-on-tv",
                ViewCellType = typeof(OverlayAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidth = CalleLinConstants.Sizes.MediumPhotoTileWidth,
                ImageRole = ImageRole.Wide,
            };

            var specificEpgViewCell = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-epg-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "CollectionTileWidth", 
                ImageRole = ImageRole.Wide,
            };

            // Tall image with "VodTileWidth"; this one is returned directly and not passed to
            // GenerateTileLayouts.
            var specificVodViewCell = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-vod-asset-medium-poster",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "VodTileWidth", 
                ImageRole = ImageRole.Tall,
            };

            var specificSeriesViewCell = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-ser-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "CollectionTileWidth", 
                ImageRole = ImageRole.Wide,
            };

            // Each call runs here, once per description; Concat enumerates the resulting sequences
            // only when the caller walks the returned list.
            var epgViewCells = tilesLayoutService.GenerateTileLayouts(specificEpgViewCell);
            var specificSeriesViewCells = tilesLayoutService.GenerateTileLayouts(specificSeriesViewCell);

            return new List<TileLayoutDescription>
            {
                specificEpgViewCellOnNowOnTv,
                assetRecommendationViewCell,
                specificVodViewCell
            }.Concat(epgViewCells).Concat(specificSeriesViewCells);
        }
    }
}
