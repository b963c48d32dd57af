using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// One offer of the in-app purchase list: the product's texts and price labels and the
    /// purchase it starts.
    /// </summary>
    public class PurchaseProductTileModel : BaseModel
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Price { get; set; }

        public string Duration { get; set; }

        public string ProductCodename { get; set; }

        public string PaymentDescription { get; set; }

        public string PriceDescription { get; set; }

        public IProductPurchaseModel ProductPurchaseModel { get; set; }

        public bool IsSelected { get; set; }
    }
}
