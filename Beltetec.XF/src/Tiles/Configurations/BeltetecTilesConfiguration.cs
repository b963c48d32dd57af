/*
 * Registers three extra image-only tile layouts for EPG, VOD and series recommendations. It
 * returns every layout the tiles layout service generates from them as one flattened sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Beltetec.XF.Tiles.ViewCells;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Tiles.Configurations;
using VellaTix.Sdk.XF.Tiles.Models;

namespace Beltetec.XF.Tiles.Configurations
{
    /// <inheritdoc />
    public class BeltetecTilesConfiguration : BaseTilesConfiguration
    {
        /// <summary>
        /// Injected service that turns each layout description into the sequence of layouts that is
        /// actually returned.
        /// </summary>
        private readonly ITilesLayoutService tilesLayoutService;

        /// <inheritdoc />
        public BeltetecTilesConfiguration(ITilesLayoutService tilesLayoutService)
        {
            this.tilesLayoutService = tilesLayoutService;
        }

        /// <inheritdoc />
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var recommendedEpgImageOnlyTileLayoutDescription = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-epg-asset-image-only",
                ViewCellType = typeof(ImageOnlyAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "CollectionTileWidth",
                ImageRole = ImageRole.Imageoriginal
            };

            // The VOD variant differs from the other two in its tile width key (VodTileWidth
            // instead of CollectionTileWidth) and its image role (Reconaspect2 instead of
            // Imageoriginal).
            var recommendedVodImageOnlyTileLayoutDescription = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-vod-asset-image-only",
                ViewCellType = typeof(ImageOnlyAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "VodTileWidth",
                ImageRole = ImageRole.Reconaspect2
            };

            var recommendedSeriesImageOnlyTileLayoutDescription = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-series-asset-image-only",
                ViewCellType = typeof(ImageOnlyAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "CollectionTileWidth",
                ImageRole = ImageRole.Imageoriginal
            };

            // Select is lazy: GenerateTileLayouts is called once per description, and only when
            // the foreach below enumerates customLayouts.
            var customLayouts = new [] {
                recommendedEpgImageOnlyTileLayoutDescription,
                recommendedVodImageOnlyTileLayoutDescription,
                recommendedSeriesImageOnlyTileLayoutDescription
            }.Select(d => tilesLayoutService.GenerateTileLayouts(d));

            // Starts empty and grows by chained Concat calls, which gives the same result as
            // SelectMany. The returned sequence is itself lazy, so each enumeration walks the
            // three generated sequences again in EPG, VOD, series order.
            IEnumerable<TileLayoutDescription> layouts = new List<TileLayoutDescription>();

            foreach (var customLayout in customLayouts) {
                layouts = layouts.Concat(customLayout);
            }

            return layouts;
        }
    }
}
