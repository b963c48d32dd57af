/*
 * Declares the banner tile layouts by pairing each mobile layout kind string with the view cell
 * type that renders it. Container kinds (photo, panorama, list, large list and categories) map to
 * carousel cells, while single item kinds map to plain banner cells. Only layouts are supplied
 * here; tile descriptions fall back to the empty sequence from the base class.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class BannersTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // The photo and panorama containers both resolve to BannerStandardCarouselCell, so the
            // two kinds differ only in their key string.
            var bannersPhotoContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "banners-photo-container",
                ViewCellType = typeof(BannerStandardCarouselCell)
            };

            var bannersPanoramaContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "banners-panorama-container",
                ViewCellType = typeof(BannerStandardCarouselCell)
            };

            var bannerStandard = new TileLayoutDescription
            {
                MobileLayoutKind = "banner-standard",
                ViewCellType = typeof(BannerStandardCell)
            };

            var bannersListContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "banners-list-container",
                ViewCellType = typeof(BannerListCarouselCell)
            };

            var bannerList = new TileLayoutDescription
            {
                MobileLayoutKind = "banner-list",
                ViewCellType = typeof(BannerListCell)
            };

            var bannerListContainerLarge = new TileLayoutDescription
            {
                MobileLayoutKind = "banner-list-large-container",
                ViewCellType = typeof(BannerListCarouselCell)
            };

            // The large list item kind is rendered by BannerStandardCell, unlike the plain
            // banner-list kind, which uses BannerListCell.
            var bannerListLarge = new TileLayoutDescription
            {
                MobileLayoutKind = "banner-list-large",
                ViewCellType = typeof(BannerStandardCell)
            };

            var bannerCategoriesContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "banners-categories-container",
                ViewCellType = typeof(BannerCategoriesCarouselCell)
            };

            var bannerCategories = new TileLayoutDescription
            {
                MobileLayoutKind = "banner-categories",
                ViewCellType = typeof(BannerCategoriesCell)
            };

            // Each of the nine descriptions built above goes into the list exactly once, but the
            // list order does not follow the declaration order.
            var list = new List<TileLayoutDescription>
                {bannersPhotoContainer, bannersPanoramaContainer, bannersListContainer, bannerList, bannerListLarge, bannerListContainerLarge, bannerStandard, bannerCategoriesContainer, bannerCategories};

            return list;
        }
    }
}
