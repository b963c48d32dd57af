/*
 * Declares the carousel tile layouts by registering nine mobile layout kind strings that all
 * resolve to CarouselContainerCell. The kinds differ only by the size and shape suffix in the key
 * (small, medium, large or xlarge; photo or poster), plus a bare carousel-container kind and a
 * now-on-tv kind, so every one of them gets the same cell. Tile descriptions are left to the base
 * class and come back empty.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class CarouselTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // Despite the variable name, this entry registers the bare carousel-container kind;
            // the small photo kind is the next entry.
            var carouselSmallPhotoContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselSmallPhotoContainer1 = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-small-photo",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselMediumPhotoContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-medium-photo",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselLargePhotoContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-large-photo",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselXLargePhotoContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-xlarge-photo",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselMediumPosterContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-medium-poster",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselLargePosterContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-large-poster",
                ViewCellType = typeof(CarouselContainerCell)
            };

            var carouselXLargePosterContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "carousel-container-xlarge-poster",
                ViewCellType = typeof(CarouselContainerCell)
            };

            // The variable named carouselContainer holds the now-on-tv carousel kind, not the bare
            // carousel-container kind registered first.
            var carouselContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "now-on-tv-carousel-container",
                ViewCellType = typeof(CarouselContainerCell)
            };

            // All nine entries are returned in declaration order, and since every kind maps to one
            // cell type, the key string is the only thing telling them apart.
            var list = new List<TileLayoutDescription>
                {carouselSmallPhotoContainer, carouselSmallPhotoContainer1, carouselMediumPhotoContainer, carouselLargePhotoContainer, carouselXLargePhotoContainer, carouselMediumPosterContainer, carouselLargePosterContainer, carouselXLargePosterContainer, carouselContainer};

            return list;
        }
    }
}
