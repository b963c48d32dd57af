/*
 * Builds the recommendation layouts: a container, a fixed-width now-on-TV overlay tile, and a
 * family of asset layouts that AssetLayoutUtil generates from one template. Both recommendation
 * tiles use RecommendationTileModel with the wide image role.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.Portable.Utils;
using Dordenor.Sdk.Abstractions.AppStart;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class RecommendedTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            TileLayoutDescription recommendationsContainerLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recommendations-container",
                ViewCellType = typeof(RecommendationsContainerCell)
            };
            // The width is a literal 200 here, whereas the asset template reads its width from the
            // "CollectionTileWidth" resource.
            TileLayoutDescription nowOnTvRecommendationLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-epg-on-now-on-tv",
                ViewCellType = typeof(OverlayAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidth = 200,
                ImageRole = ImageRole.WideImage
            };
            TileLayoutDescription assetBlockLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-epg-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "CollectionTileWidth",
                ImageRole = ImageRole.WideImage
            };

            var assetBlockLayouts = AssetLayoutUtil.GenerateTileLayouts(assetBlockLayout);
            // assetBlockLayout is not placed in the literal list; only what GenerateTileLayouts
            // returns for it is appended. RecordingTilesProfile and VodTilesProfile list their
            // template explicitly as well.
            return new List<TileLayoutDescription>{ nowOnTvRecommendationLayout, recommendationsContainerLayout }.Concat(assetBlockLayouts);
        }
    }
}
