/*
 * Supplies five general-purpose layouts with view cells and no tile models: buy-product,
 * price-list and more-page items, and two indicator kinds. No tile types are declared.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class VellaTixTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // The three list-item layouts take their width from the "ScreenWidthDIu" resource key
            // rather than a width constant.
            var buyProduct = new TileLayoutDescription
            {
                MobileLayoutKind = "buy-product-item",
                TileWidthResourceKey = "ScreenWidthDIu",
                ViewCellType = typeof(BuyProductCell)
            };

            var indicatorCell = new TileLayoutDescription
            {
                MobileLayoutKind = "indicator-cell",
                ViewCellType = typeof(IndicatorCell)
            };

            // Shares IndicatorCell with indicator-cell; only the MobileLayoutKind differs, so
            // either kind renders the same cell.
            var indicatorTvGuideCell = new TileLayoutDescription
            {
                MobileLayoutKind = "indicator-tvguide-cell",
                ViewCellType = typeof(IndicatorCell)
            };

            var morePageItem = new TileLayoutDescription
            {
                MobileLayoutKind = "more-page-item",
                TileWidthResourceKey = "ScreenWidthDIu",
                ViewCellType = typeof(MorePageItemCell)
            };

            var priceItem = new TileLayoutDescription
            {
                MobileLayoutKind = "price-list-item",
                TileWidthResourceKey = "ScreenWidthDIu",
                ViewCellType = typeof(PriceItemCell)
            };
            // Returned in declaration order, five entries.
            return new List<TileLayoutDescription> { buyProduct, indicatorCell, indicatorTvGuideCell, morePageItem, priceItem };
        }
    }
}
