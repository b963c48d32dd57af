using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// How the content can be bought: the products offering it (see CheckContentRightsResponse).
    /// </summary>
    public class PurchaseOptionResult
    {
        public List<ProductResult> Products { get; set; }
    }
}
