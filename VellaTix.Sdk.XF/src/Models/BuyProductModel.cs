using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>
    /// What a purchase is about (products, asset, promo code, store product ids and prices) and
    /// the portal's mobile-payment page that sells it: its address, built by UpdateUrl from
    /// BaseUrl and the purchase's data, the user's token and the payment-confirmed handler.
    /// </summary>
    public class BuyProductModel : BaseModel
    {
        public string Title { get; set; }

        public string PageKey { get; set; }

        public string AssetId { get; set; }

        public string AssetCodename { get; set; }

        public IList<string> ProductCodenames { get; set; }

        public string ProductName { get; set; }

        public int DurationMinutes { get; set; }

        public List<PriceResult> Prices { get; set; }

        public IDictionary<string, string> ExternalProductsIds { get; set; }

        public string PromoCode { get; set; }

        public PromoCodeDetails PromoCodeDetails { get; set; }

        public bool HasObtainedFreeProduct { get; set; }

        public bool IsBuyCommandRequested { get; set; }

        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public bool IsLoginButtonVisible { get; set; }

        public ICommand LoginButtonCommand { get; set; }

        public string BaseUrl { get; set; }

        public string Url { get; set; }

        public WebViewEventHandler PaymentConfirmedEventHandler { get; set; }

        /// <summary>
        /// The payment page's address: BaseUrl with the products, asset, platform and promo
        /// code as query parameters (the token goes in a cookie, not in the address).
        /// </summary>
        public void UpdateUrl()
        {
            if (string.IsNullOrEmpty(BaseUrl))
            {
                Url = null;
                return;
            }

            var query = new List<string>();
            foreach (var codename in ProductCodenames ?? Enumerable.Empty<string>())
            {
                query.Add("productCodename=" + Uri.EscapeDataString(codename));
            }

            if (!string.IsNullOrEmpty(AssetId))
            {
                query.Add("assetId=" + Uri.EscapeDataString(AssetId));
            }

            if (!string.IsNullOrEmpty(PlatformCodename))
            {
                query.Add("platformCodename=" + Uri.EscapeDataString(PlatformCodename));
            }

            if (!string.IsNullOrEmpty(PromoCode))
            {
                query.Add("promoCode=" + Uri.EscapeDataString(PromoCode));
            }

            var builder = new UriBuilder(BaseUrl) { Query = string.Join("&", query) };
            Url = builder.Uri.ToString();
        }
    }
}
