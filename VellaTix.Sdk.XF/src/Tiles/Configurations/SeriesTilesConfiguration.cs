/*
 * Declares the "ser" series tile type and its layouts. LoadTilesDescription maps SeriesTile to
 * SeriesDataModel under mobile kind "series-asset". That is the same kind as the first layout,
 * which has TalladexAssetModel as tile type and no view cell. The constructor stores an
 * ITilesLayoutService, and the "series-tile" description is handed to its GenerateTileLayouts,
 * whose results follow in the returned sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class SeriesTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        private readonly ITilesLayoutService tilesLayoutService;

        public SeriesTilesConfiguration(ITilesLayoutService tilesLayoutService)
        {
            this.tilesLayoutService = tilesLayoutService;
        }

        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var tileDescription = new TileDescription
            {
                ApiModelType = typeof(SeriesTile),
                DataModelType = typeof(SeriesDataModel),
                MobileKind = "series-asset",
                Type = "ser"
            };

            return new List<TileDescription> { tileDescription };
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var seriesTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "series-asset",
                TileType = typeof(TalladexAssetModel)
            };

            // Not itself returned: only the layouts generated from it reach the caller. It uses
            // the "VodTileWidth" resource with a wide image, whereas the VOD tiles pair that width
            // with a tall one.
            var seriesLayoutTileDescription = new TileLayoutDescription
            {
                MobileLayoutKind = "series-tile",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(SeriesTileModel),
                TileWidthResourceKey = "VodTileWidth", 
                ImageRole = ImageRole.Wide,
            };

            var viewCells = tilesLayoutService.GenerateTileLayouts(seriesLayoutTileDescription);

            return new List<TileLayoutDescription>
            {
                seriesTileLayout
            }.Concat(viewCells);
        }
    }
}
