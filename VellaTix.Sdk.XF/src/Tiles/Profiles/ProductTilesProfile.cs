/*
 * Registers two layout kinds, the product header control and the filters control, each tying a
 * kind string to its view cell and tile model type. The tile descriptions keep the empty base
 * default.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Belberel.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class ProductTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // Neither control sets a width or an image role, so both rely on the
            // TileLayoutDescription defaults.
            var productHeaderCell = new TileLayoutDescription
            {
                MobileLayoutKind = "product-header-control",
                ViewCellType = typeof(ProductHeaderCell),
                TileType = typeof(ProductHeaderTileModel),
            };

            var filtersControlCell = new TileLayoutDescription
            {
                MobileLayoutKind = "filters-control",
                ViewCellType = typeof(FiltersControlCell),
                TileType = typeof(FiltersTileModel)
            };

            return new List<TileLayoutDescription>
            {
                productHeaderCell,
                filtersControlCell
            };
        }
    }
}
