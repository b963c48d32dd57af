/*
 * Contract for a tile listing TilePurchaseOption entries plus a CanBuyInSvod flag.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IPurchaseOptionsTile
    {
        List<TilePurchaseOption> PurchaseOptions  { get; set; }
        bool CanBuyInSvod { get; set; }
    }
}
