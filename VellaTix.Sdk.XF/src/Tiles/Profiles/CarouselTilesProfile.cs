/*
 * Registers seven carousel layout kinds that all render with CarouselContainerCell. The entries
 * carry no tile model, width or image-role settings, so the kind string is the only thing that
 * distinguishes them.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class CarouselTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // No TileType or TileWidth is set on these entries, so whatever defaults
            // TileLayoutDescription has apply to all seven.
            return new List<TileLayoutDescription>
            {
                new TileLayoutDescription
                {
                    // To add a carousel variant, add another entry with its own kind string.
                    // Reusing an existing string would put two entries with the same kind in this
                    // list.
                    MobileLayoutKind = "carousel-container",
                    ViewCellType = typeof(CarouselContainerCell)
                },
                new TileLayoutDescription
                {
                    MobileLayoutKind = "carousel-container-small-photo",
                    ViewCellType = typeof(CarouselContainerCell)
                },
                new TileLayoutDescription
                {
                    MobileLayoutKind = "carousel-container-medium-photo",
                    ViewCellType = typeof(CarouselContainerCell)
                },
                new TileLayoutDescription
                {
                    MobileLayoutKind = "carousel-container-large-photo",
                    ViewCellType = typeof(CarouselContainerCell)
                },
                new TileLayoutDescription
                {
                    MobileLayoutKind = "carousel-container-medium-poster",
                    ViewCellType = typeof(CarouselContainerCell)
                },
                new TileLayoutDescription
                {
                    MobileLayoutKind = "carousel-container-large-poster",
                    ViewCellType = typeof(CarouselContainerCell)
                },
                new TileLayoutDescription
                {
                    MobileLayoutKind = "now-on-tv-carousel-container",
                    ViewCellType = typeof(CarouselContainerCell)
                }
            };
        }
    }
}
