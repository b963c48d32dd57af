/*
 * Fields shared by product purchases: asset and product names and codenames, a page key, the
 * product type, a renewal flag, the price and promo code info. The in-app and web view purchase
 * models extend it.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using PriceResult = Dordenor.Video.Contracts.Messages.PriceResult;

namespace VellaTix.Sdk.Abstractions.Models.ProductPurchase
{
    public interface IProductPurchaseModel
    {
        string AssetName { get; set; }
        string AssetCodename { get; set; }
        string PageKey { get; set; }
        string ProductCodename { get; set; }
        string ProductName { get; set; }
        ProductType ProductType { get; set; }
        bool IsRenewable { get; set; }
        PriceResult Price { get; set; }
        PromoCodeInfo PromoCodeInfo { get; set; }
    }
}
