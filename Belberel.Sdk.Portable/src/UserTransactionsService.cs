/*
 * Wraps the transaction API for purchases, payment cancellation and verification, price lists, and
 * checks of the user's rights to content and products. User rights and user products are cached in
 * fields. The check and product-list methods begin with ClearUserDataOnUserChange, which drops
 * both caches when a logged-in user's token changes. Successful purchases and verifications drop
 * the caches as well. Rights are loaded lazily under a static semaphore, so a check that finds the
 * cache empty waits for a load already in progress and then reuses its result. The purchase-model
 * and external-id helpers read the store product id from the product's ExternalId custom
 * attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public class UserTransactionsService : IUserTransactionsService
	{
		private readonly IBelberelTransactionApiService transactionApiService;
		private readonly IResponseHandler responseHandler;
		private readonly ITokenManager tokenManager;
		private readonly IUserManager userManager;
		private readonly IConfigurationContainer<VellaTix.Sdk.Portable.Data.TalladexSdkConfiguration> configurationContainer;

		/// <summary>
		/// Null means not loaded; filled by CheckUserRightAsync and reset by ClearUserRightsAsync
		/// or a token change.
		/// </summary>
		private IList<UserRightResult> userRights;
		private IList<UserProductResult> userProducts;

		/// <summary>
		/// The token seen at the last ClearUserDataOnUserChange call, compared to detect a change
		/// of user.
		/// </summary>
		private string previousToken = string.Empty;

		/// <summary>
		/// Static, so one gate covers loading and clearing rights across every instance of this
		/// class.
		/// </summary>
		private static SemaphoreSlim semaphore = new SemaphoreSlim(initialCount: 1, maxCount: 1);

		public UserTransactionsService(
			IBelberelTransactionApiService transactionApiService,
			IResponseHandler responseHandler,
			ITokenManager tokenManager,
			IUserManager userManager,
			IConfigurationContainer<VellaTix.Sdk.Portable.Data.TalladexSdkConfiguration> configurationContainer)
		{
			this.configurationContainer = configurationContainer;
			this.transactionApiService = transactionApiService;
			this.responseHandler = responseHandler;
			this.tokenManager = tokenManager;
			this.userManager = userManager;
		}

		/// <summary>
		/// Any token validity other than NoData counts as logged in.
		/// </summary>
		private bool IsUserLogged => this.tokenManager.TokenValidity != TokenValidity.NoData;

		public async Task<bool> CancelProductPaymentAsync(int paymentOrderId, string credential)
		{
			var isSuccess = false;

			var cancelPaymentRequest = await this.transactionApiService.CancelPaymentOrderAsync(new CancelPaymentOrderArgs { PaymentOrderId = paymentOrderId, Credential = credential });

			// Products are reloaded only after the cancel succeeds; isSuccess becomes true only
			// when both responses pass the handler.
			await this.responseHandler.HandleAsync(cancelPaymentRequest, async () =>
			{
				var productsResponse = await this.transactionApiService.GetUserProductsAsync(new GetUserProductsArgs());

				await this.responseHandler.HandleAsync(productsResponse, () =>
				{
					this.userProducts = productsResponse.ApiResponse.Products;
					isSuccess = true;
				});
			});

			return isSuccess;
		}

		public async Task<bool> CheckIsContentAvailableAsync(string contentCodename)
		{
			this.ClearUserDataOnUserChange();

			// Blank codenames and logged-out users get false without any API call.
			if (string.IsNullOrWhiteSpace(contentCodename) || !this.IsUserLogged)
			{
				return false;
			}
			// A right counts when now lies in [DateFrom, DateTo); a right whose DateTo equals now
			// has already expired.
			var now = System.DateTimeOffset.Now;

			return await this.CheckUserRightAsync(u => u.ContentCodename == contentCodename && u.DateFrom <= now && u.DateTo > now);
		}

		public async Task<bool> CheckIsProductAvailableAsync(string productCodename)
		{
			this.ClearUserDataOnUserChange();

			if (string.IsNullOrWhiteSpace(productCodename) || !this.IsUserLogged)
			{
				return false;
			}
			var now = System.DateTimeOffset.Now;

			return await this.CheckUserRightAsync(u => u.ProductCodename == productCodename && u.DateFrom <= now && u.DateTo > now);
		}

		public async Task<bool> CheckIsAnyProductAvailableAsync(string[] productsCodenames)
		{
			this.ClearUserDataOnUserChange();

			if (productsCodenames == null || !productsCodenames.Any() || !this.IsUserLogged)
			{
				return false;
			}
			var now = System.DateTimeOffset.Now;

			// Matches a right whose ProductCodename is any entry of the array.
			return await this.CheckUserRightAsync(u => productsCodenames.Any(p => p == u.ProductCodename) && u.DateFrom <= now && u.DateTo > now);
		}

		public async Task<IEnumerable<UserProductResult>> GetUserProductsAsync(GetUserProductsArgs args = null)
		{
			this.ClearUserDataOnUserChange();
			// Loaded only while the cache is empty, so args matter only on that load; later calls
			// with other args get the cached list. Returns null when logged out with nothing
			// cached.
			if (this.userProducts == null && this.IsUserLogged)
			{
				var response = await this.transactionApiService.GetUserProductsAsync(args ?? new GetUserProductsArgs());

				await this.responseHandler.HandleAsync(response, () =>
				{
					this.userProducts = response.ApiResponse.Products;
				});
			}

			return this.userProducts;
		}

		public async Task<IEnumerable<ProductResult>> GetPriceListProductsAsync(string productListCodename)
		{
			var args = new GetProductsV2Args
			{
				ProductListCodenames = new List<string> { productListCodename },
				ExcludeProductsWithoutPrices = true
			};

			// Returned unchanged if the handler does not run the callback.
			var products = Enumerable.Empty<ProductResult>();
			var response = await this.transactionApiService.GetProductsAsync(args);

			await this.responseHandler.HandleAsync(response, () =>
			{
				products = response.ApiResponse.Products;
			});

			return products;
		}

		public async Task UpdateUserProductsAsync()
		{
			// Uses the user manager's login state rather than the token, and fetches rights fresh
			// without filling the userRights cache.
			if (!this.userManager.IsLoggedIn || this.userManager.UserProfile == null)
			{
				return;
			}

			var result = await this.GetUserRightsAsync();
			this.userManager.UserProfile.Products = result.Rights;
			this.userManager.UserProfile.Contents = result.Contents;
		}

		public async Task ClearUserRightsAsync()
		{
			// Taken so the reset cannot land between CheckUserRightAsync's inner null check and
			// its assignment.
			await semaphore.WaitAsync();
			this.userRights = null;
			semaphore.Release();
		}

		public void ClearUserProducts()
		{
			// Clears without the semaphore; the next GetUserProductsAsync reloads.
			this.userProducts = null;
		}

		public async Task<CheckContentRightsResponse> CheckContentRightsAsync(string contentCodename)
		{
			CheckContentRightsResponse rights = null;
			var response = await this.transactionApiService.CheckContentRightsAsync(new CheckContentRightsArgs { ContentCodename = contentCodename });
			// Stays null when the handler does not run the callback.
			await this.responseHandler.HandleAsync(response, () => rights = response.ApiResponse);
			return rights;
		}

		public async Task<bool> BuyExternalAsync(string productCodename, string paymentMethodCodename, decimal? expectedAmount,
			Dictionary<string, string> parameters, string movieCodename = "")
		{
			var isSuccess = false;
			var response = await this.transactionApiService.BuyExternalAsync(new BuyExternalArgs
			{
				ProductCodename = productCodename, PaymentMethodCodename = paymentMethodCodename, ExpectedAmount = expectedAmount,
				Parameters = parameters, MovieCodename = movieCodename
			});

			// A purchase changes the user's rights and products, so both caches are dropped.
			await this.responseHandler.HandleAsync(response, async () =>
			{
				await this.ClearUserRightsAsync();
				this.ClearUserProducts();
				isSuccess = true;
			});
			return isSuccess;
		}

		public async Task<bool> VerifyTransactionAsync(VerifyTransactionArgs args)
		{
			var isSuccess = false;
			var response = await this.transactionApiService.VerifyTransactionAsync(args);
			await this.responseHandler.HandleAsync(response, async () =>
			{
				// Same cache reset as after BuyExternalAsync, so the next check reloads rights and
				// products.
				await this.ClearUserRightsAsync();
				this.ClearUserProducts();
				isSuccess = true;
			});
			return isSuccess;
		}

		public IProductPurchaseModel GetProductPurchase(ProductResult product, string assetCodename = "", string assetId = "",
			string assetName = "", string pageKey = "", PromoCodeInfo promoCodeInfo = null)
		{
			// Bought in the app's store when in-app purchases are on and the product has a store id;
			// else on the portal in a web view when web purchases are on; else outside the app.
			var configuration = this.configurationContainer.Configuration;
			// A missing attribute dictionary, a missing key or a null value all give null, which
			// rules out the in-app model below.
			var externalId = product.CustomAttributes != null && product.CustomAttributes.TryGetValue("ExternalId", out var id) ? id?.ToString() : null;
			ProductPurchaseModel model = configuration.IsInAppPurchasesEnabled && !string.IsNullOrWhiteSpace(externalId)
				? new InAppProductPurchaseModel { ExternalProductId = externalId }
				: configuration.IsWebPurchasesEnabled ? new WebViewProductPurchaseModel { AssetId = assetId } : new ProductPurchaseModel();
			(model.AssetCodename, model.AssetName, model.PageKey, model.PromoCodeInfo) = (assetCodename, assetName, pageKey, promoCodeInfo);
			(model.ProductCodename, model.ProductName, model.ProductType) = (product.Codename, product.Name, product.Type);
			// Only subscriptions are renewable; any other product type gives false.
			model.IsRenewable = product.Type == ProductType.Subscription;
			// The lowest GrossValue wins, e.g. prices of 10 and 7 give 7; a null or empty Prices
			// gives null.
			model.Price = product.Prices?.OrderBy(p => p.GrossValue).FirstOrDefault();
			return model;
		}

		public string GetExternalProductId(ProductResult product)
		{
			// This version's ProductResult carries the store id only among its custom attributes.
			if (product.CustomAttributes != null && product.CustomAttributes.TryGetValue("ExternalId", out var id) && !string.IsNullOrWhiteSpace(id?.ToString()))
			{
				return id.ToString();
			}

			// Reached when attributes are null, the key is absent or its value is blank.
			throw new System.InvalidOperationException($"Product {product.Codename} has no external id.");
		}

		public ProductResult GetProductWithSpecifiedExternalId(List<ProductResult> products, string externalId)
		{
			// First throws when no product matches; the attribute is compared as a string with
			// ordinal equality.
			return products.First(p => p.CustomAttributes != null && p.CustomAttributes.TryGetValue("ExternalId", out var id) && id?.ToString() == externalId);
		}

		public async Task<IList<UserProductResult>> GetUserInAppSubscriptionsAsync()
		{
			// In-app subscriptions are the renewable products bought through a store (they carry its external ids).
			var products = await this.GetUserProductsAsync();
			// A null from GetUserProductsAsync becomes an empty list; products with a null or
			// empty ExternalIds are left out.
			return products?.Where(p => p.ProductRenewable && p.ExternalIds != null && p.ExternalIds.Any()).ToList() ?? new List<UserProductResult>();
		}

		private async Task<bool> CheckUserRightAsync(System.Func<UserRightResult, bool> filter)
		{
			// Read without the lock first; the semaphore is taken only when the cache is empty.
			// The field is checked again inside, so a waiter reuses rights loaded by the call it
			// waited for.
			var rights = this.userRights;
			if (rights == null)
			{
				await semaphore.WaitAsync();
				if (this.userRights == null)
				{
					// If the response carries no Rights, the cache stays null and the next check
					// tries to load again.
					this.userRights = (await this.GetUserRightsAsync()).Rights;
				}

				rights = this.userRights;
				semaphore.Release();
			}

			// With no rights loaded, nothing counts as available.
			if (rights == null)
			{
				return false;
			}

			return rights.Any(filter);
		}

		private async Task<GetUserRightsResponse> GetUserRightsAsync()
		{
			// This empty response is returned when the handler does not run the callback.
			var getUserRightsResponse = new GetUserRightsResponse();

			var result = await this.transactionApiService.GetUserRightsAsync(new GetUserRightsArgs());

			await this.responseHandler.HandleAsync(result, () =>
			{
				getUserRightsResponse = result.ApiResponse;
			});
			return getUserRightsResponse;
		}

		private void ClearUserDataOnUserChange()
		{
			// Clears only when a logged-in user's token differs from the last one seen, e.g. a
			// switch from token A to token B. previousToken is updated on every call, even while
			// logged out.
			if (this.IsUserLogged && this.tokenManager.Token != this.previousToken)
			{
				this.userRights = null;
				this.userProducts = null;
			}

			this.previousToken = this.tokenManager.Token;
		}
	}
}
