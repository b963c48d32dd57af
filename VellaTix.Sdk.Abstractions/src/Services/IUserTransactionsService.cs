using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;

namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>
	/// Contract for user products, content rights, price lists, external purchases and
	/// subscriptions.
	/// </summary>
	public interface IUserTransactionsService
	{
		/// <summary>
		/// Cancelling a payment takes the payment order id and a credential.
		/// </summary>
		Task<bool> CancelProductPaymentAsync(int paymentOrderId, string credential);
		
		/// <summary>
		/// Checks if the currently logged-in user has the product with the specified content codename
		/// </summary>
		Task<bool> CheckIsContentAvailableAsync(string contentCodename);
		
		/// <summary>
		/// Checks if the currently logged-in user has the product with the specified product codename
		/// </summary>
		Task<bool> CheckIsProductAvailableAsync(string productCodename);

		/// <summary>
		/// Checks if the currently logged-in user has any product from the collection with the specified product codenames
		/// </summary>
		Task<bool> CheckIsAnyProductAvailableAsync(string[] productCodenames);
		
		/// <summary>
		/// Returns all products available for the user
		/// </summary>
		Task<IEnumerable<UserProductResult>> GetUserProductsAsync(GetUserProductsArgs args = null);
		
		/// <summary>
		/// Returns full price list products
		/// </summary>
		Task<IEnumerable<ProductResult>> GetPriceListProductsAsync(string productListCodename);

		/// <summary>
		/// Clears current user products and updates them
		/// </summary>
		Task UpdateUserProductsAsync();
		
		/// <summary>
		/// Clears the user's rights.
		/// </summary>
		Task ClearUserRightsAsync();

		/// <summary>Checks category and content rights and check for products on price list</summary>
		Task<CheckContentRightsResponse> CheckContentRightsAsync(string contentCodename);

		/// <summary>
		/// Buy product with External pament
		/// </summary>
		Task<bool> BuyExternalAsync(string productCodename, string paymentMethodCodename, decimal? expectedAmount,
			Dictionary<string, string> parameters, string movieCodename = "");

		/// <summary>
		/// Verify product transaction
		/// </summary>
		Task<bool> VerifyTransactionAsync(VerifyTransactionArgs args);

		/// <summary>
		/// Returns instance of the product purchase model
		/// </summary>
		IProductPurchaseModel GetProductPurchase(ProductResult product, string assetCodename = "", string assetId = "",
			string assetName = "", string pageKey = "", PromoCodeInfo promoCodeInfo = null);

		/// <summary>
		/// Method returns product external id.
		/// </summary>
		/// <param name="product">Product</param>
		/// <exception cref="System.InvalidOperationException">
		/// Thrown when product doesn't have valid ext id.
		/// </exception>
		string GetExternalProductId(ProductResult product);

		/// <summary>
		/// Method returns product from products list with specified external id.
		/// Throws exception if product with specified external id not found.
		/// </summary>
		/// <param name="products">Product list</param>
		/// <param name="externalId">Product external id</param>
		/// <exception cref="System.InvalidOperationException">
		/// Thrown when product with specified external id not found.
		/// </exception>
		ProductResult GetProductWithSpecifiedExternalId(List<ProductResult> products, string externalId);
		
		/// <summary>
		/// Returns user subscriptions
		/// </summary>
		Task<IList<UserProductResult>> GetUserInAppSubscriptionsAsync();
	}
}
