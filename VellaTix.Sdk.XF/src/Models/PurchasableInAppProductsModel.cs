using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The in-app purchase list of an asset: the products it can be bought with, its name, the
    /// buy button's text and the user's token (no token shows the login button).
    /// </summary>
    public class PurchasableInAppProductsModel : BaseModel
    {
        public IEnumerable<IProductPurchaseModel> PurchasableProducts { get; set; }

        public string AssetName { get; set; }

        public string BuyButtonText { get; set; }

        public string Token { get; set; }

        public bool IsLoginButtonVisible { get; set; }
    }
}
