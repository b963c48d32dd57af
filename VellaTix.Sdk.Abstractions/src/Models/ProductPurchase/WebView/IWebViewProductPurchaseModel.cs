/*
 * A web view purchase model that adds a settable asset id.
 */
namespace VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView
{
    public interface IWebViewProductPurchaseModel : IProductPurchaseModel
    {
        string AssetId { get; set; }
    }
}
