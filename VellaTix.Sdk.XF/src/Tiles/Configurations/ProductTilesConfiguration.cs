/*
 * Contributes two layouts and no tile types, the product header and the filters control, each
 * pairing a view cell with its tile model under a fixed MobileLayoutKind; LoadTilesDescription is
 * not overridden.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class ProductTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var productHeader = new TileLayoutDescription
            {
                MobileLayoutKind = "product-header-control",
                ViewCellType = typeof(ProductHeaderCell),
                TileType = typeof(ProductHeaderTileModel)
            };

            var filtersControl = new TileLayoutDescription
            {
                MobileLayoutKind = "filters-control",
                ViewCellType = typeof(FiltersControlCell),
                TileType = typeof(FiltersTileModel)
            };

            return new List<TileLayoutDescription> { productHeader, filtersControl };
        }
    }
}
