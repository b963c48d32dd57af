/*
 * Registers the VOD tile description and the VOD layouts: the asset kind tied to
 * TalladexAssetModel, a hits block, a now-on-TV recommendation overlay, and recommended asset
 * layouts expanded from one template by AssetLayoutUtil. The recommendation layouts all use
 * RecommendationTileModel and differ in cell, width source and image role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.DataModels;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class VodTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            // MobileKind "vod-asset" matches the talladexVodAssetKind layout below; the two strings
            // must stay equal.
            var customVodAssetTile = new TileDescription
            {
                ApiModelType = typeof(VellaTixVodTile),
                DataModelType = typeof(TalladexVodDataModel),
                Type = "vod",
                MobileKind = "vod-asset",
            };
            return new List<TileDescription>
            {
                customVodAssetTile
            };
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // Like "epg-asset", this kind sets only a TileType and no view cell.
            var talladexVodAssetKind = new TileLayoutDescription
            {
                MobileLayoutKind = "vod-asset",
                TileType = typeof(TalladexAssetModel)
            };

            // 130 * 1.0d evaluates to the double 130.0, so the hits tile has a fixed width of 130
            // and uses a poster image.
            TileLayoutDescription hitsAssetBlockLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "landingpageguest-hits",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidth = 130 * 1.0d,
                ImageRole = ImageRole.PosterImage
            };

            // This overlay uses the background image role, while its EPG counterpart in
            // RecommendedTilesProfile uses the wide image at the same width of 200.
            TileLayoutDescription nowOnTvRecommendationsAssetBlockLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-vod-on-now-on-tv",
                ViewCellType = typeof(OverlayAssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidth = 200,
                ImageRole = ImageRole.BackgroundImage
            };

            // The width comes from the "VodTileWidth" resource rather than a literal, unlike the
            // two blocks above.
            TileLayoutDescription assetBlockLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "recommended-vod-asset",
                ViewCellType = typeof(AssetCell),
                TileType = typeof(RecommendationTileModel),
                TileWidthResourceKey = "VodTileWidth",
                ImageRole = ImageRole.PosterImage
            };

            var assetBlockLayouts = AssetLayoutUtil.GenerateTileLayouts(assetBlockLayout);

            var layouts = new List<TileLayoutDescription>
            {
                talladexVodAssetKind, hitsAssetBlockLayout,
                nowOnTvRecommendationsAssetBlockLayout,
                assetBlockLayout,
            };
            // The template is returned itself and is also expanded; the generated layouts follow
            // the four fixed entries.
            return layouts.Concat(assetBlockLayouts);
        }
    }
}
