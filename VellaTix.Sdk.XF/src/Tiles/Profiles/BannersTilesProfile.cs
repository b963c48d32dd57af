/*
 * Registers the banner layout kinds, mapping each MobileLayoutKind string to the view cell that
 * renders it. The profile supplies layouts only and inherits the empty tile description list from
 * BaseTilesProfile. Several kinds share one cell type, so the string decides which entry matches
 * while the cell decides how it looks.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class BannersTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        /// <summary>
        /// A new list is built on each call, so a caller that modifies the result does not affect
        /// later calls.
        /// </summary>
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            return new List<TileLayoutDescription>()
            {
                new TileLayoutDescription()
                {
                    // Two pairs of kinds share a cell: "banners-photo-container" and
                    // "banners-panorama-container" both use BannerStandardCarouselCell, and
                    // "banner-list-large" and "banner-standard" both use BannerStandardCell.
                    // Changing the cell for one entry therefore leaves its partner unchanged.
                    MobileLayoutKind = "banners-photo-container",
                    ViewCellType = typeof(ViewCells.BannerStandardCarouselCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banners-panorama-container",
                    ViewCellType = typeof(ViewCells.BannerStandardCarouselCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banners-list-container",
                    ViewCellType = typeof(ViewCells.BannerListCarouselCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banner-list",
                    ViewCellType = typeof(ViewCells.BannerListCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banner-list-large",
                    ViewCellType = typeof(ViewCells.BannerStandardCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banner-list-large-container",
                    ViewCellType = typeof(ViewCells.BannerListCarouselCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banner-standard",
                    ViewCellType = typeof(ViewCells.BannerStandardCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banners-categories-container",
                    ViewCellType = typeof(ViewCells.BannerCategoriesCarouselCell)
                },
                new TileLayoutDescription()
                {
                    MobileLayoutKind = "banner-categories",
                    ViewCellType = typeof(ViewCells.BannerCategoriesCell)
                }
            };
        }
    }
}
