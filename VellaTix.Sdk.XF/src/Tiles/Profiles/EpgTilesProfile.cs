/*
 * Registers the EPG program tile description and the layouts for program assets, the TV guide and
 * now-on-TV screens. The description's MobileKind "epg-asset" is the same string as the first
 * layout's kind, which links a "prg" tile to TalladexAssetModel. Each layout pairs a kind string
 * with a view cell and, for most entries, a tile model type. The now-on-TV cell is chosen from the
 * device idiom each time the layouts are loaded.
 */
using System;
using System.Collections.Generic;
using VellaTix.Messages;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Belberel.Sdk.Abstractions.DataModels;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class EpgTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            // MobileKind must stay equal to the "epg-asset" layout kind below, or program tiles
            // lose their layout pairing.
            var customEpgProgramTile = new TileDescription
            {
                ApiModelType = typeof(VellaTixProgramTile),
                DataModelType = typeof(ProgramDataModel),
                Type = "prg",
                MobileKind = "epg-asset",
            };
            return new List<TileDescription>
            {
                customEpgProgramTile
            };
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // This layout sets only a tile model type and no view cell, unlike the others in this
            // list.
            var epgItemKind = new TileLayoutDescription
            {
                MobileLayoutKind = "epg-asset",
                TileType = typeof(TalladexAssetModel)
            };

            var tvGuideOnPlayerKind = new TileLayoutDescription
            {
                MobileLayoutKind = "tv-guide-on-player-asset",
                ViewCellType = typeof(TvGuideOnPlayerCell),
                TileType = typeof(TvGuideTileModel)
            };

            // On phones this uses the portrait cell; every other idiom, including tablet and
            // desktop, gets the landscape cell.
            var nowOnTvKind = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv",
                ViewCellType = Device.Idiom == TargetIdiom.Phone
                    ? typeof(NowOnTvPortraitCell)
                    : (Type) typeof(NowOnTvLandscapeCell),
                TileType = typeof(NowOnTvTileModel)
            };

            // The carousel has no TileType, unlike the other now-on-TV kinds, which use
            // NowOnTvTileModel.
            var nowOnTvContainerKind = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-carousel",
                ViewCellType = typeof(NowOnTvCarouselCell)
            };

            var nowOnTvOnPlayerKind = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-on-player-asset",
                ViewCellType = typeof(NowOnTvOnPlayerCell),
                TileType = typeof(NowOnTvTileModel)
            };

            var tvGuideChannelAssetKind = new TileLayoutDescription
            {
                MobileLayoutKind = "tv-guide-channel-asset",
                ViewCellType = typeof(TvGuideChannelAssetCell),
                TileType = typeof(TvGuideTileModel)
            };

            var tvGuideHourAssetKind = new TileLayoutDescription
            {
                MobileLayoutKind = "tv-guide-hour-asset",
                ViewCellType = typeof(TvGuideHourAssetCell),
                TileType = typeof(TvGuideTileModel)
            };

            // The favourites header reuses TvGuideTileModel. Its kind string uses the "favourites"
            // spelling, which has to be matched exactly.
            var favoritesSectionHeaderKind = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-favourites-label",
                ViewCellType = typeof(NowOnTvHeaderCell),
                TileType = typeof(TvGuideTileModel)
            };
            // The return order differs from the declaration order: tvGuideOnPlayerKind, declared
            // second, is returned last.
            return new List<TileLayoutDescription>
            {
                epgItemKind,
                nowOnTvKind,
                nowOnTvContainerKind,
                nowOnTvOnPlayerKind,
                favoritesSectionHeaderKind,
                tvGuideChannelAssetKind,
                tvGuideHourAssetKind,
                tvGuideOnPlayerKind
            };
        }
    }
}
