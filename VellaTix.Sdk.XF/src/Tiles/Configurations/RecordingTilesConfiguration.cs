/*
 * Supplies the recording-quota layout and the recording-asset layout, plus whatever
 * ITilesLayoutService.GenerateTileLayouts derives from the latter; it declares no tile types. The
 * quota layout has a view cell only. The asset layout uses AssetCell with RecordingTileModel, the
 * "CollectionTileWidth" resource and a wide image.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class RecordingTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        private readonly ITilesLayoutService tilesLayoutService;

        public RecordingTilesConfiguration(ITilesLayoutService tilesLayoutService)
        {
            this.tilesLayoutService = tilesLayoutService;
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var quotaCellLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recording-quota",
                ViewCellType = typeof(RecordingQuotaCell)
            };

            var recordingAssetLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recording-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecordingTileModel),
                TileWidthResourceKey = "CollectionTileWidth", 
                ImageRole = ImageRole.Wide,
            };

            // recordingAssetLayout appears in the list itself and is also the input here, so the
            // generated layouts follow it.
            var assetViewCells = tilesLayoutService.GenerateTileLayouts(recordingAssetLayout);

            return new List<TileLayoutDescription>
            {
                quotaCellLayout,
                recordingAssetLayout,
            }.Concat(assetViewCells);
        }
    }
}
