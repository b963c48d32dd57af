/*
 * Declares the "prg" programme tile type and the layouts used for the TV guide, now-on-TV and
 * player overlays. LoadTilesDescription maps the VellaTixProgramTile API model to ProgramDataModel
 * under mobile kind "epg-asset". LoadTilesLayouts registers a layout of that same kind with
 * TalladexAssetModel as its tile type but no view cell. The other layouts each name a view cell,
 * and all but the carousel also a tile model.
 */
using System;
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Messages;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class EpgTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            // "prg" is the code CreateDeepLinkUrl sends to the epg/audition path, and the
            // MobileKind here matches the epgTileLayout kind below.
            var tileDescription = new TileDescription
            {
                ApiModelType = typeof(VellaTixProgramTile),
                DataModelType = typeof(ProgramDataModel),
                MobileKind = "epg-asset",
                Type = "prg"
            };

            return new List<TileDescription> {tileDescription};
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var epgTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "epg-asset",
                TileType = typeof(TalladexAssetModel)
            };

            var tvOnPlayerTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "tv-guide-on-player-asset",
                ViewCellType = typeof(TvGuideOnPlayerCell),
                TileType = typeof(TvGuideTileModel)
            };

            // Device.Idiom is read each time this method runs: phones get the portrait cell, and
            // every other idiom (tablet, desktop and so on) gets the landscape one.
            var nowOnTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv",
                ViewCellType = Device.Idiom == TargetIdiom.Phone ? typeof(NowOnTvPortraitCell) : typeof(NowOnTvLandscapeCell),
                TileType = typeof(NowOnTvTileModel)
            };

            var nowOnCarouselTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-carousel",
                ViewCellType = typeof(NowOnTvCarouselCell)
            };

            var nowOnTvOnPlayerTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-on-player-asset",
                ViewCellType = typeof(NowOnTvOnPlayerCell),
                TileType = typeof(NowOnTvTileModel)
            };

            var tvGuideChannelAssetCell = new TileLayoutDescription
            {
                MobileLayoutKind = "tv-guide-channel-asset",
                ViewCellType = typeof(TvGuideChannelAssetCell),
                TileType = typeof(TvGuideTileModel)
            };

            var tvGuideHourAssetCell = new TileLayoutDescription
            {
                MobileLayoutKind = "tv-guide-hour-asset",
                ViewCellType = typeof(TvGuideHourAssetCell),
                TileType = typeof(TvGuideTileModel)
            };

            // The favourites header reuses TvGuideTileModel with a header cell; the same model
            // also backs the channel, hour and on-player guide layouts.
            var nowOnTvFavouritesLabel = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-favourites-label",
                ViewCellType = typeof(NowOnTvHeaderCell),
                TileType = typeof(TvGuideTileModel)
            };

            // The list order differs from declaration order; all eight layouts are returned.
            return new List<TileLayoutDescription> { epgTileLayout, nowOnTileLayout, nowOnCarouselTileLayout, nowOnTvOnPlayerTileLayout, nowOnTvFavouritesLabel, tvGuideChannelAssetCell, tvGuideHourAssetCell, tvOnPlayerTileLayout };
        }
    }
}
