/*
 * Drives a product page: it loads one product by codename, works out the header's purchase status,
 * limit text and buy button, and pages the product's video tiles below a header tile and a filters
 * tile. The constructor subscribes to MessagingCenter payment messages and Dispose removes those
 * subscriptions. Each payment handler first asks paymentMessageHandler whether this controller may
 * act on the message. On first appearance the product information and filters load in parallel,
 * then the buy button is set and tiles load. After a confirmed payment or a free promo code, the
 * product information, buy button and play buttons are refreshed in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Video.PromoCodes.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Services.Implementations;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
	/// <summary>
	/// Keeps the product header state in Model.ProductHeaderModel and shares it with the header
	/// tile it inserts, so header changes made here reach that tile through the same object.
	/// </summary>
	public class ProductController : BaseVodsController<ProductModel>, IAppearingAsync, IBuyController, IRemoveCastFromNavigation
	{
		private readonly ICurrencyFormatter currencyFormatter;
		private readonly IBelberelTransactionApiService belberelTransactionApiService;
		private readonly IPaymentMessageHandler paymentMessageHandler;
		private readonly IUserTransactionsService userTransactionsService;
		private readonly IProductBuyDescriptionService productDescriptionService;
		/// <summary>
		/// Currency code used only when formatting the buy button price; it comes from settings,
		/// with "PLN" when the setting is absent.
		/// </summary>
		private readonly string defaultCurrency;

		public ProductController(
			IAnalyticsService analyticsService,
			IContinueContentsManager continueContentsManager,
			IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
			ICurrencyFormatter currencyFormatter,
			INavigationService navigationService,
			IPermissionService permissionService,
			IPlayerManagerService playerManagerService,
			IStringsService stringsService,
			ISettingsManager settingsManager,
			ITilesApiConnector tilesApiConnector,
			IUserManager userManager,
			IVodService vodService,
			IBelberelTransactionApiService belberelTransactionApiService,
			IPaymentMessageHandler paymentMessageHandler,
			IUserTransactionsService userTransactionsService,
			IUserStateManager userStateManager,
			Portable.Services.IWatchingAssetManager watchingAssetManager,
			IProductBuyDescriptionService productDescriptionService
		) : base(
			analyticsService,
			continueContentsManager,
			navigationService,
			permissionService,
			playerManagerService,
			stringsService,
			tilesApiConnector,
			userManager,
			vodService,
			configurationContainer,
			userStateManager,
			watchingAssetManager)
		{
			this.currencyFormatter = currencyFormatter;
			this.belberelTransactionApiService = belberelTransactionApiService;
			this.paymentMessageHandler = paymentMessageHandler;
			this.userTransactionsService = userTransactionsService;
			this.productDescriptionService = productDescriptionService;
			// Both "PaymentConfirmed" subscriptions, from the web view flow and from in-app
			// billing, end in OnPaymentCompletedAsync. Dispose must unsubscribe each one with the
			// same type arguments and message name, or messages can still reach a disposed
			// controller.
			MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled", PaymentProcessCancelled);
			MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentStarted", PaymentProcessStarted);
			MessagingCenter.Subscribe<PurchasableWebViewProductsListController.PaymentConfirmedEventHandler>(this, "PaymentConfirmed",
				async _ => await OnPaymentCompletedAsync());
			MessagingCenter.Subscribe<IPurchaseCommandHandler>(this, "FreePromoCodeUsed",
				async (_) => await OnFreePromoCodeUsedAsync(_));
			MessagingCenter.Subscribe<Portable.Infrastructure.InAppBilling.IInAppBillingService, Abstractions.Models.ProductPurchase.InApp.IInAppProductPurchaseModel>(this, "PaymentConfirmed",
				async (a, args) => await OnPaymentCompletedAsync());
			MessagingCenter.Subscribe<Portable.Infrastructure.InAppBilling.IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed", PaymentProcessFailed);

			defaultCurrency = settingsManager.GetSetting("Video.Transactions.DefaultCurrency", "PLN");
			StartDataLoad(true);
		}

		/// <summary>
		/// Becomes true on "PaymentStarted". The cancel, fail and confirm handlers reset it even
		/// when this controller does not handle the message, so a foreign payment cannot leave it
		/// set.
		/// </summary>
		private bool isProcessingTransaction;

		public bool IsProcessingTransaction
		{
			get => isProcessingTransaction;
			private set => SetAndRaise(ref isProcessingTransaction, value, () => IsProcessingTransaction);
		}

		private System.Action scrollToTop;
		/// <summary>
		/// Set by the view and invoked whenever a header or filters tile is inserted at the top of
		/// the list.
		/// </summary>
		public System.Action ScrollToTop
		{
			get => scrollToTop;
			set => SetAndRaise(ref scrollToTop, value, () => ScrollToTop);
		}

		public async Task OnAppearingAsync()
		{
			// Waits 150 ms when the page was already loaded, and not at all on first show; play
			// buttons are refreshed in both cases.
			await Task.Delay(IsLoaded ? 150 : 0).ConfigureAwait(false);
			if (!IsLoaded)
			{
				InitSortModel();
				// UpdateBuyButton must run after this, because it reads the Product that
				// LoadUserProductInformationAsync stores.
				await Task.WhenAll(LoadUserProductInformationAsync(), InitFilterModelAsync()).ConfigureAwait(false);
				UpdateBuyButton();
				await LoadDataAsync(true).ConfigureAwait(false);
			}

			await UpdatePlayButtonsAsync().ConfigureAwait(false);
		}

		public void SetParameter(ProductPageParameters pageParameters)
		{
			base.SetParameter(pageParameters);
			// The cast requires the runtime type to be VodsPageParameters, or it throws.
			Model.ProductCodename = ((VodsPageParameters)pageParameters).ProductCodename;
			Model.PromoCodeInfo = pageParameters.PromoCodeInfo;
		}

		private async Task LoadUserProductInformationAsync()
		{
			// Asks for one product (page 1, limit 1) filtered by codename. A blank codename, a
			// null response or an empty list leaves the header untouched.
			var productCodename = Model?.ProductCodename;
			if (string.IsNullOrWhiteSpace(productCodename)) return;
			ProductResult product =
				(await belberelTransactionApiService
					.GetProductsAsync(new GetProductsV2Args
					{
						Page = 1,
						Limit = 1,
						OrProductCodenames = new List<string> {productCodename}
					})
					.ConfigureAwait(false))?.ApiResponse?.Products?.FirstOrDefault();

			if (product is null)
			{
				return;
			}

			Model.ProductHeaderModel.Product = product;
			Model.ProductHeaderModel.TryAndBuyInfoLabel = productDescriptionService.GetTryAndBuyInfoLabelDescription(product);

			// The user's right to this product comes from the cached profile, matched by codename;
			// a guest or a user without it skips the purchase fields.
			UserRightResult userProduct = userManager.UserProfile?.Products?.FirstOrDefault(p => p.ProductCodename == productCodename);
			if (!(userProduct is null))
			{
				string statusInfo = stringsService.Format("sdk.activePackageShortLabel");
				Model.ProductHeaderModel.UserProduct = userProduct;
				Model.ProductHeaderModel.IsProductPurchased = true;
				// IsProductPurchased was set true just above, so this reduces to whether the right
				// has a PaymentOrderId.
				bool redirectedToExternalAppStore = Model.ProductHeaderModel.IsProductPurchased && !(userProduct.PaymentOrderId is null);

				// An SVOD purchase that cannot be cancelled replaces the active-package label with
				// the cancelled-payment label.
				if (product.Type == ProductType.SVOD
					&& Model.ProductHeaderModel.IsProductPurchased && !userProduct.CanCancelPaymentOrder)
				{
					statusInfo = stringsService.Format("sdk.cancelPaymentState");
				}

				if (product.Type == ProductType.SVOD)
				{
					Model.ProductHeaderModel.PaymentExpirationDescription =
						$"{stringsService.Format("sdk.expiryPaymentDate")}{userProduct.DateTo.ToString(" dd.MM.yyyy")}";
					// The expiry date is hidden only when the right has a PaymentOrderId and can
					// still be cancelled.
					Model.ProductHeaderModel.ShowPaymentExpirationDate = !redirectedToExternalAppStore || !userProduct.CanCancelPaymentOrder;

					SetLimitInfo();
				}

				Model.ProductHeaderModel.StatusInfo = statusInfo;
			}
		}

		protected override void UpdateNavigationParameterForTVodsTiles(IEnumerable<IBaseTileModel> tiles)
		{
			// Only TVOD products make their list tiles open the buy flow for that asset, carrying
			// the page's promo code along.
			if (Model.ProductHeaderModel.Product?.Type == ProductType.TVOD)
			{
				foreach (var item in tiles.OfType<TalladexListTileModel>())
				{
					item.SetNavigationModel(new BuyAssetNavigationModel(item.Id) {PromoCodeInfo = Model.PromoCodeInfo});
				}
			}
		}

		private async Task OnPaymentCompletedAsync()
		{
			// Runs for both confirmation sources; without this check another controller's payment
			// would refresh this page.
			if (!paymentMessageHandler.CanHandlePaymentMessage(this))
			{
				IsProcessingTransaction = false;
				return;
			}

			await LoadUserProductInformationAsync();
			UpdateBuyButton();
			await UpdatePlayButtonsAsync();
			FinishDataLoad();
			IsProcessingTransaction = false;
		}

		private void SetLimitInfo()
		{
			// Example: ContentLimit 10 and ContentUsage 3 give the max text plus "7 left"; usage
			// 10 gives the max text plus the run-out text. A limit of 0 sets no text.
			if (Model.ProductHeaderModel.UserProduct?.ProductType == ProductType.SVOD && Model.ProductHeaderModel.UserProduct?.ContentLimit > 0)
			{
				Model.ProductHeaderModel.LimitInfo = stringsService.Format("sdk.productMoviesLimitMax", new { max = Model.ProductHeaderModel.UserProduct.ContentLimit });
				int contentLeft = Model.ProductHeaderModel.UserProduct.ContentLimit - Model.ProductHeaderModel.UserProduct.ContentUsage;
				if (contentLeft > 0)
				{
					Model.ProductHeaderModel.LimitInfo += " " + stringsService.Format("sdk.productMoviesLimitCountLeft", new { contentCount = contentLeft });
				}
				else
				{
					Model.ProductHeaderModel.LimitInfo += " " + stringsService.Format("sdk.productMoviesLimitRunOut");
				}
			}
		}

		protected override async Task<bool> IncrementalLoadTilesAsync(bool forceReload = false, IList<IBaseTileModel> modelInitalizer = null)
		{
			// A forced reload or an empty tile list restarts paging from the default model.
			if (forceReload || Model.Tiles is null || Model.Tiles.Count == 0)
			{
				PaginationModel = new PaginationModel(CalleLinConstants.Pagination.DefaultModel);
			}

			if (modelInitalizer != null)
			{
				// Both tiles are inserted at index 0, filters first, so the header ends up first
				// and the filters second. The existence checks keep repeated loads from adding
				// duplicates.
				if (!modelInitalizer.OfType<FiltersTileModel>().Any())
				{
					var filterControl = new FiltersTileModel { MobileLayoutKind = "filters-control", Model = Model };
					modelInitalizer.Insert(0, filterControl);

					ScrollToTop?.Invoke();
				}
				if (!modelInitalizer.OfType<ProductHeaderTileModel>().Any())
				{
					var productHeaderControl = new ProductHeaderTileModel { MobileLayoutKind = "product-header-control", Model = Model.ProductHeaderModel };
					modelInitalizer.Insert(0, productHeaderControl);

					ScrollToTop?.Invoke();
				}
			}

			return await base.IncrementalLoadTilesAsync(forceReload, modelInitalizer).ConfigureAwait(false);
		}

		protected override async Task<List<IBaseTileModel>> GetTilesAsync(List<string> andCategoryCodenames, List<SortInfo> sortInfo)
		{
			// Passing ProductCodename limits the returned videos to this product.
			return await vodService.GetVodsAsync(Model.Parameters.LayoutKind, PaginationModel, false, null, sortInfo, null, andCategoryCodenames, orCollectionCodenames?.ToList(), Model.ProductCodename, null).ConfigureAwait(false);
		}

		protected virtual void UpdateBuyButton()
		{
			// Without a product (an unknown one leaves the header unset) there is nothing to buy,
			// so the button keeps its hidden default.
			if (Model.ProductHeaderModel.Product is null)
			{
				return;
			}

			// With neither in-app nor web purchases enabled, the button shows how-to-watch text
			// instead of a price.
			bool buyButtonVisible = configurationContainer.Configuration.IsInAppPurchasesEnabled || configurationContainer.Configuration.IsWebPurchasesEnabled;
			// Try-and-buy text is chosen when the logged-in user's profile lists this codename as
			// available for try and buy, or, for a guest, when the product has try and buy;
			// otherwise the price text is used.
			Model.ProductHeaderModel.BuyButtonText = !buyButtonVisible ? stringsService.Format("sdk.howToWatchVodsInProductButton") :
					(userManager.IsLoggedIn ? userManager.UserProfile?.AvailableTryAndBuyProductCodenames?.Contains(Model.ProductHeaderModel.Product.Codename) == true : Model.ProductHeaderModel.Product.HasTryAndBuy)
						&& buyButtonVisible ? stringsService.Format("sdk.buyButtonTryAndBuy") :
					GetBuyButtonTextWithPrice();

			Model.ProductHeaderModel.ProductPurchaseModel = userTransactionsService.GetProductPurchase(Model.ProductHeaderModel.Product, "", "", "", "");
			bool hasValidSubscription = configurationContainer.Configuration.IsNetflixSubscriptionModeEnabled && userManager.UserProfile?.Products?.Any(p => p.ProductType == ProductType.SVOD) == true;
			// Shown only for an unpurchased SVOD product, and hidden when the subscription mode
			// flag is on and the user already holds any SVOD right.
			Model.ProductHeaderModel.IsBuyButtonVisible = !Model.ProductHeaderModel.IsProductPurchased && !hasValidSubscription && Model.ProductHeaderModel.Product.Type == ProductType.SVOD;
		}

		private void PaymentProcessCancelled(object sender)
		{
			if (!paymentMessageHandler.CanHandlePaymentMessage(this))
			{
				IsProcessingTransaction = false;
				return;
			}

			// Ends the loading state that PaymentProcessStarted restarted.
			FinishDataLoad();
			IsProcessingTransaction = false;
		}

		private async void PaymentProcessFailed(object sender, PaymentMessageModel paymentMessageModel)
		{
			if (!paymentMessageHandler.CanHandlePaymentMessage(this))
			{
				IsProcessingTransaction = false;
				return;
			}

			// The failure message is passed to the handler before loading ends and the flag
			// resets.
			await paymentMessageHandler.HandleMessageAsync(paymentMessageModel);
			FinishDataLoad();
			IsProcessingTransaction = false;
		}

		private void PaymentProcessStarted(object sender)
		{
			// Set before the check, so the flag rises even for a payment this controller does not
			// handle.
			IsProcessingTransaction = true;

			if (!paymentMessageHandler.CanHandlePaymentMessage(this))
			{
				return;
			}

			// Restarts loading so the page shows progress until a confirm, cancel or fail message
			// ends it.
			StartDataLoad(true);
		}

		private async Task OnFreePromoCodeUsedAsync(object sender)
		{
			if (!paymentMessageHandler.CanHandlePaymentMessage(this))
			{
				return;
			}

			// Unlike a completed payment, this refresh neither ends loading nor resets
			// IsProcessingTransaction.
			await LoadUserProductInformationAsync();
			UpdateBuyButton();
			await UpdatePlayButtonsAsync();
		}

		private string GetBuyButtonTextWithPrice()
		{
			// A product without MinimumPrice is priced at 0 before any discount.
			var productMinimumPrice = Model.ProductHeaderModel.Product.MinimumPrice ?? 0.0m;
			// A page opened without a promo code (see SetParameter) has no PromoCodeInfo, and then
			// no discount applies, as when its details are null.
			if (Model.PromoCodeInfo?.PromoCodeDetails != null)
			{
				// A free code prices any product at 0, and an SVOD product shows voucher text
				// instead of a price.
				if (Model.PromoCodeInfo.PromoCodeDetails.Type == PromoCodeDiscountType.Free)
				{
					productMinimumPrice = 0.0m;

					if (Model.ProductHeaderModel.Product.Type == ProductType.SVOD)
						return stringsService.Format("sdk.useVoucherButton");
				}

				// Example: price 50 with a value discount of 20 gives 30; a discount of 70 gives 0
				// because of the floor.
				if (Model.PromoCodeInfo.PromoCodeDetails.Type == PromoCodeDiscountType.Value)
					productMinimumPrice = Math.Max(0.0m, productMinimumPrice - Model.PromoCodeInfo.PromoCodeDetails.DiscountAmount);

				// Example: price 50 at 10 percent gives 50 - 5 = 45. The percentage is scaled as a
				// double, then cast to decimal.
				if (Model.PromoCodeInfo.PromoCodeDetails.Type == PromoCodeDiscountType.Percent)
					productMinimumPrice = Math.Max(0.0m, productMinimumPrice - (productMinimumPrice * (decimal)(0.01 * Model.PromoCodeInfo.PromoCodeDetails.DiscountPercentage)));
			}

			return stringsService.Format("sdk.buyButton", new { price = currencyFormatter.Format(productMinimumPrice, defaultCurrency) });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each Unsubscribe matches a Subscribe in the constructor by sender type, argument
				// type and message name.
				MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled");
				MessagingCenter.Unsubscribe<IPurchaseCommandHandler>(this, "FreePromoCodeUsed");
				MessagingCenter.Unsubscribe<PurchasableWebViewProductsListController.PaymentConfirmedEventHandler>(this, "PaymentConfirmed");
				MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentStarted");
				MessagingCenter.Unsubscribe<Portable.Infrastructure.InAppBilling.IInAppBillingService, Abstractions.Models.ProductPurchase.InApp.IInAppProductPurchaseModel>(this, "PaymentConfirmed");
				MessagingCenter.Unsubscribe<Portable.Infrastructure.InAppBilling.IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed");
			}

			base.Dispose(disposing);
		}
	}
}
