/*
 * Supplies a serialization map from tile type codes to assembly-qualified message type names. It
 * also registers three layouts for the buy-product, more-page and price-list items, all sized from
 * a screen-width resource.
 */
using System.Collections.Generic;
using VellaTix.Messages;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class VellaTixTilesProfile : BaseTilesProfile, ITilesConfiguration, ITilesMap
    {
        public IDictionary<string, string> LoadSerializationTypesMap()
        {
            // Each value is an assembly-qualified name, type first and then assembly, so renaming
            // or moving VellaTixProgramTile or VellaTixChannelTile would stop these strings
            // resolving for "prg" or "chn".
            return new Dictionary<string, string>
            {
                { "prg", "VellaTix.Messages.VellaTixProgramTile, VellaTix.Contracts" },
                { "chn", "VellaTix.Messages.VellaTixChannelTile, VellaTix.Contracts" },
            };
        }

        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            // All three items read their width from the "ScreenWidthDIu" resource key and set no
            // TileType.
            var buyProductIosKind = new TileLayoutDescription
            {
                MobileLayoutKind = "buy-product-ios-item",
                TileWidthResourceKey = "ScreenWidthDIu",
                ViewCellType = typeof(BuyProductIosCell)
            };

            var morePageItemKind = new TileLayoutDescription
            {
                MobileLayoutKind = "more-page-item",
                TileWidthResourceKey = "ScreenWidthDIu",
                ViewCellType = typeof(MorePageItemCell),
            };

            var priceKind = new TileLayoutDescription
            {
                MobileLayoutKind = "price-list-item",
                TileWidthResourceKey = "ScreenWidthDIu",
                ViewCellType = typeof(PriceItemCell),
            };

            return new List<TileLayoutDescription>
            {
                buyProductIosKind,
                morePageItemKind,
                priceKind,
            };
        }
    }
}
