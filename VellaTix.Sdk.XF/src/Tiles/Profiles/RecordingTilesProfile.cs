/*
 * Registers the recording quota layout and the recording asset layouts. The asset layouts use
 * AssetCell with RecordingTileModel, a wide image, and a width taken from the
 * "CollectionTileWidth" resource.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class RecordingTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            TileLayoutDescription recordingQuotaTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recording-quota",
                ViewCellType = typeof(RecordingQuotaCell),
            };

            TileLayoutDescription recordingAssetTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recording-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecordingTileModel),
                TileWidthResourceKey = "CollectionTileWidth",
                ImageRole = ImageRole.WideImage
            };

            var recordingAssetTileLayouts = AssetLayoutUtil.GenerateTileLayouts(recordingAssetTileLayout);

            // The result is the quota layout, then the template itself, then everything
            // GenerateTileLayouts returned, in that order.
            return new List<TileLayoutDescription>
            {
                recordingQuotaTileLayout,
                recordingAssetTileLayout,
            }.Concat(recordingAssetTileLayouts);
        }
    }
}
