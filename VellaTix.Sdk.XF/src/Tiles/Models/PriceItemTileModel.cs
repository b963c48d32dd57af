using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// A product row of the price list: its name and description, whether the user has bought
    /// it, and the buy button with the purchase it starts.
    /// </summary>
    public class PriceItemTileModel : BaseTileModel
    {
        public string ProductCodename { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsBought { get; set; }
        public string IsBoughtLabel { get; set; }
        public bool IsBuyButtonVisible { get; set; }
        public string BuyButtonText { get; set; }
        public IProductPurchaseModel ProductPurchaseModel { get; set; }
    }
}
