using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using PriceResult = Dordenor.Video.Contracts.Messages.PriceResult;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	/// <summary>
	/// The product purchase that UserTransactionsService.GetProductPurchase hands to the buy pages.
	/// </summary>
	public class ProductPurchaseModel : IProductPurchaseModel
	{
		public string AssetName { get; set; }
		public string AssetCodename { get; set; }
		public string PageKey { get; set; }
		public string ProductCodename { get; set; }
		public string ProductName { get; set; }
		public ProductType ProductType { get; set; }
		public bool IsRenewable { get; set; }
		public PriceResult Price { get; set; }
		public PromoCodeInfo PromoCodeInfo { get; set; }
	}

	/// <summary>A product bought in the app's store (Google Play billing) under its store id.</summary>
	public class InAppProductPurchaseModel : ProductPurchaseModel, VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp.IInAppProductPurchaseModel
	{
		public string ExternalProductId { get; set; }
	}

	/// <summary>A product bought on the operator's portal in a web view.</summary>
	public class WebViewProductPurchaseModel : ProductPurchaseModel, VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView.IWebViewProductPurchaseModel
	{
		public string AssetId { get; set; }
	}
}
