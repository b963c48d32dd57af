/*
 * Tile contract with a replaceable list of purchase options and an SVOD purchase flag.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IPurchaseOptionsTile
    {
        List<TilePurchaseOption> PurchaseOptions { get; set; }
        bool CanBuyInSvod { get; set; }
    }
}
