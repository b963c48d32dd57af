using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView
{
    /// <summary>
    /// The portal's payment page for an asset's products: the products, the page address and
    /// what it is built from (portal address, platform, last known location), the user's token
    /// and the payment-confirmed handler.
    /// </summary>
    public class PurchasableWebViewProductsModel : BaseModel
    {
        public IEnumerable<IProductPurchaseModel> PurchasableProducts { get; set; }

        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public bool IsLoginButtonVisible { get; set; }

        public string BaseUrl { get; set; }

        public Location Location { get; set; }

        public string Url { get; set; }

        public WebViewEventHandler PaymentConfirmedEventHandler { get; set; }
    }
}
