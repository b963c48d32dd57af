/*
 * Drives a product page: it loads the product shown in the header, whether the user owns it, and a
 * paged, filtered list of VOD and series tiles limited to that product, all stored in Realm-backed
 * page live data. On first appearance it sets up the sort and filter models and fetches product
 * information in parallel with the filters. It then sets the buy button and loads the tiles; later
 * appearances only wait briefly. Purchase-flow messages arriving through MessagingCenter toggle
 * IsProcessingTransaction and, when the payment handler accepts this view model, refresh the
 * product information, the buy button and the data-load state. The buy button text comes from
 * configuration, try-and-buy availability and any promo-code discount applied to the product's
 * minimum price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Services.Implementations;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Product page view model on top of the VOD page base. Beyond the tile list, it owns the
    /// header product state and reacts to purchase messages broadcast by web, in-app and promo-code
    /// purchase handlers.
    /// </summary>
    public class ProductViewModel : BaseVodsViewModel<ProductVodsModel>, IAppearingAsync, IRemoveCastFromNavigation,
                                    IBuyController
    {
        #region Fields

        /// <summary>
        /// Used only by GetBuyButtonTextWithPrice to render the discounted minimum price in
        /// defaultCurrency.
        /// </summary>
        private readonly ICurrencyFormatter currencyFormatter;
        /// <summary>
        /// Read once in the constructor, so a later change to the setting does not affect an
        /// existing instance.
        /// </summary>
        private readonly string defaultCurrency;

        /// <summary>
        /// Looks up the header product by codename before the user's own transactions are tried as
        /// a fallback.
        /// </summary>
        private readonly IBelberelTransactionApiService belberelTransactionApiService;

        /// <summary>
        /// Every payment message handler first asks CanHandlePaymentMessage(this) whether a
        /// broadcast message concerns this page; it also presents failure messages.
        /// </summary>
        private readonly IPaymentMessageHandler paymentMessageHandler;
        private readonly IUserTransactionsService userTransactionsService;

        /// <summary>
        /// Backing field for IsProcessingTransaction; it is set only by the payment message
        /// handlers.
        /// </summary>
        private bool isProcessingTransaction;
        /// <summary>
        /// Callback assigned from outside; this class only stores it and raises a change
        /// notification.
        /// </summary>
        private Action scrollToTop;

        #endregion

        #region Constructors

        /// <summary>
        /// Besides storing its services, the constructor registers seven MessagingCenter
        /// subscriptions that Dispose removes again, and it starts the data-load state.
        /// </summary>
        public ProductViewModel(
            IAnalyticsService analyticsService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ICurrencyFormatter currencyFormatter,
            INavigationService navigationService,
            IStringsService stringsService,
            ISettingsManager settingsManager,
            IUserManager userManager,
            ILiveDataRepository liveDataRepository,
            IBelberelTransactionApiService belberelTransactionApiService,
            IPaymentMessageHandler paymentMessageHandler,
            IUserTransactionsService userTransactionsService,
            IUserStateManager userStateManager,
            ILiveDataDb liveDataDb,
            ITokenManager tokenManager,
            ITilesDtoRepository tilesDtoRepository,
            IDevicePlatform devicePlatform,
            IProductBuyDescriptionService productDescriptionService,
            IUnpublishedTilesManager unpublishedTilesManager,
            IDayFormatService dayFormatService)
            : base(
                analyticsService,
                navigationService,
                stringsService,
                userManager,
                liveDataRepository,
                configurationContainer,
                userStateManager,
                liveDataDb,
                tokenManager,
                tilesDtoRepository,
                devicePlatform,
                unpublishedTilesManager,
                dayFormatService)
        {
            this.currencyFormatter = currencyFormatter;
            this.belberelTransactionApiService = belberelTransactionApiService;
            this.paymentMessageHandler = paymentMessageHandler;
            this.userTransactionsService = userTransactionsService;

            // MessagingCenter matches a subscription on both the sender type and the message name,
            // so each sender type of the same message needs its own Subscribe call.
            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(
                this,
                "PaymentCancelled",
                PaymentProcessCancelled);

            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(
                this,
                "PaymentStarted",
                PaymentProcessStarted);

            // The message name PaymentConfirmed is shared by the senders, web (the products list's
            // and the buy page's) and in-app, and all lead to the same completion path.
            MessagingCenter.Subscribe<PurchasableWebViewProductsListController.PaymentConfirmedEventHandler>(
                this,
                "PaymentConfirmed",
                async _ => { await OnPaymentCompletedAsync(); });

            MessagingCenter.Subscribe<BuyProductController.PaymentConfirmedEventHandler>(
                this,
                "PaymentConfirmed",
                async _ => { await OnPaymentCompletedAsync(); });

            MessagingCenter.Subscribe<IPurchaseCommandHandler>(
                this,
                "FreePromoCodeUsed",
                async @_ => { await OnFreePromoCodeUsedAsync(@_); });

            // The in-app confirmation carries a purchase model that is ignored here; only the
            // completion refresh runs.
            MessagingCenter.Subscribe<IInAppBillingService, IInAppProductPurchaseModel>(
                this,
                "PaymentConfirmed",
                async (a, args) => { await OnPaymentCompletedAsync(); });

            // In-app failures carry a PaymentMessageModel, which PaymentProcessFailed hands to the
            // payment message handler for display.
            MessagingCenter.Subscribe<IInAppBillingService, PaymentMessageModel>(
                this,
                "PaymentFailed",
                PaymentProcessFailed);

            // The string is a setting key with "PLN" as the fallback when the setting is absent.
            defaultCurrency = settingsManager.GetSetting(
                "Video.Transactions.DefaultCurrency",
                "PLN");

            // Data loading counts as started from construction; the payment paths call
            // FinishDataLoad once they have refreshed.
            StartDataLoad(true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter skips unchanged values, so bindings are notified only on a real transition
        /// between idle and processing.
        /// </summary>
        public bool IsProcessingTransaction
        {
            get => isProcessingTransaction;
            private set
            {
                if (isProcessingTransaction == value)
                {
                    return;
                }

                isProcessingTransaction = value;
                OnPropertyChanged(nameof(IsProcessingTransaction));
            }
        }

        /// <summary>
        /// Delegate Equals compares target and method, so assigning the same method on the same
        /// target again raises no notification.
        /// </summary>
        public Action ScrollToTop
        {
            get => scrollToTop;
            set
            {
                if (Equals(scrollToTop, value))
                {
                    return;
                }

                scrollToTop = value;
                OnPropertyChanged(nameof(ScrollToTop));
            }
        }

        #endregion

        #region Methods

        public async Task OnAppearingAsync()
        {
            // An already loaded page waits 150 ms and does nothing else. ConfigureAwait(false)
            // means the code after this await may run off the UI thread.
            await Task.Delay(IsLoaded ? 150 : 0)
                      .ConfigureAwait(false);

            if (!IsLoaded)
            {
                // Sorting is prepared before the tiles load, because the tile queries read the
                // sort info.
                InitSortModel();

                // The product lookup and the filter setup run concurrently. UpdateBuyButton runs
                // only after both finish, because it reads the header product the lookup sets.
                await Task.WhenAll(
                              LoadUserProductInformationAsync(),
                              InitFilterModelAsync())
                          .ConfigureAwait(false);

                UpdateBuyButton();

                // A forced reload clears any cached page items, so the first appearance always
                // rebuilds the list.
                await LoadDataAsync(true)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Must run before the first appearance, because LoadUserProductInformationAsync and
        /// GetTilesAsync read the codename; without one, no header product is loaded and tiles are
        /// not filtered by product.
        /// </summary>
        public void SetParameter(ProductPageParameters pageParameters)
        {
            base.SetParameter(pageParameters);
            Model.ProductCodename = pageParameters.ProductCodename;
            Model.PromoCodeInfo = pageParameters.PromoCodeInfo;
        }

        /// <summary>
        /// Reuses cached page items when present. A forced reload first empties them in a Realm
        /// write, so the base load then runs. Missing live data stops loading altogether.
        /// </summary>
        public override async Task LoadDataAsync(bool forceReload = false)
        {
            // The live-data pair is disposed before the base load is awaited, so no Realm handle
            // stays open across that await.
            using (var itemPair = GetLiveData())
            {
                var (realm, pageLiveData) = itemPair;

                if (pageLiveData == null)
                {
                    return;
                }

                if (forceReload)
                {
                    realm.Write(() => { pageLiveData.Items.Clear(); });
                }

                // Without a forced reload, any existing item, header rows included, counts as
                // already loaded.
                if (pageLiveData.Items.Any())
                {
                    return;
                }
            }

            await base.LoadDataAsync(forceReload);
        }

        /// <summary>
        /// Resolves the header product, first from the API and then from the user's transactions.
        /// Ownership and status come afterwards from the user profile.
        /// </summary>
        private async Task LoadUserProductInformationAsync()
        {
            var productCodename = Model?.ProductCodename;
            if (!string.IsNullOrWhiteSpace(productCodename))
            {
                // Page 1 with Limit 1 asks for a single product matching the codename.
                var apiProducts = await belberelTransactionApiService.GetProductsAsync(new GetProductsV2Args()
                                                                                    {
                                                                                        Page = 1,
                                                                                        Limit = 1,
                                                                                        OrProductCodenames =
                                                                                            new List<string>
                                                                                            {
                                                                                                productCodename
                                                                                            }
                                                                                    })
                                                                  .ConfigureAwait(false);
                var product = apiProducts?.ApiResponse?.Products?.FirstOrDefault();

                if (product == null)
                {
                    // The service returns null for a guest or a failed fetch; no list then finds
                    // no product.
                    var userProducts = (await userTransactionsService.GetUserProductsAsync())?.ToList();
                    var userProductInfo = userProducts?.FirstOrDefault(u => u.ProductCodename == productCodename);

                    // No product from either source leaves the header product unset; the buy
                    // button and the tiles' purchase parameters are then not set.
                    if (userProductInfo == null)
                    {
                        return;
                    }

                    // The fallback product has only names, type and descriptions; with no
                    // MinimumPrice, GetBuyButtonTextWithPrice prices it at 0.
                    product = new ProductResult
                              {
                                  Name = userProductInfo.ProductName,
                                  Codename = userProductInfo.ProductCodename,
                                  Type = userProductInfo.ProductType,
                                  Description = userProductInfo.ProductDescription,
                                  ShortDescription = userProductInfo.ProductShortDescription,
                                  LongDescription = userProductInfo.ProductLongDescription
                              };
                }

                // The product is set before the ownership check, so an unowned product still fills
                // the header and enables UpdateBuyButton.
                Model.ProductHeaderModel.Product = product;

                // Ownership is read from the profile's product list, matched by codename; no match
                // leaves the header in its not-purchased state.
                var userProduct = userManager.UserProfile
                                             .Products
                                             ?.FirstOrDefault(p => p.ProductCodename == productCodename);

                if (userProduct == null)
                {
                    return;
                }

                // The active-package label is the default status, replaced below only for a
                // cancelled renewal.
                var statusInfo = stringsService.Format("sdk.activePackageShortLabel");
                Model.ProductHeaderModel.UserProduct = userProduct;
                Model.ProductHeaderModel.IsProductPurchased = true;

                // IsProductPurchased is always true at this point, so renewability depends only on
                // PaymentOrderId having a value.
                var isProductRenewable = Model.ProductHeaderModel.IsProductPurchased
                                         && userProduct.PaymentOrderId.HasValue;

                // An advanced product that renews but whose payment order can no longer be
                // cancelled shows the cancelled-payment label instead of the active one.
                if (product.Type == ProductType.Advanced
                    && Model.ProductHeaderModel.IsProductPurchased
                    && userProduct.IsProductRenewable
                    && !userProduct.CanCancelPaymentOrder)
                {
                    statusInfo = stringsService.Format("sdk.cancelPaymentState");
                }

                if (product.Type == ProductType.Advanced)
                {
                    // The date format is prefixed with a space inside ToString, so the label and
                    // the date are separated by that space.
                    Model.ProductHeaderModel.PaymentExpirationDescription =
                        stringsService.Format("sdk.expiryPaymentDate") +
                        userProduct.DateTo.ToString(" " + dayFormatService.GetFullDateFormat());
                    // For example, an order with PaymentOrderId set and CanCancelPaymentOrder true
                    // hides the date; either missing makes it visible.
                    Model.ProductHeaderModel.ShowPaymentExpirationDate = !isProductRenewable ||
                                                                         !userProduct.CanCancelPaymentOrder;
                    //Set movies limit info for advanced products
                    SetLimitInfo();
                }

                //Update
                Model.ProductHeaderModel.StatusInfo = statusInfo;
            }
        }

        /// <summary>
        /// Only Basic products give their tiles purchase data, so a tile can start a purchase
        /// carrying this page's promo code and product; for other types the tiles are left
        /// unchanged.
        /// </summary>
        protected override void UpdateNavigationParameterForTVodsTiles(IEnumerable<AssetLiveData> tiles)
        {
            if (Model.ProductHeaderModel.Product?.Type != ProductType.Basic)
            {
                return;
            }

            foreach (var tile in tiles)
            {
                tile.PurchaseLiveData = new PurchaseLiveData
                                        {
                                            PromoCodeInfo = Model.PromoCodeInfo?.Clone(),
                                            PromoCodeProductCodename = Model.ProductHeaderModel?.Product?.Codename,
                                            PromoCodeProductName = Model.ProductHeaderModel?.Product?.Name
                                        };
            }
        }

        /// <summary>
        /// Writes one fetched page of tiles into the page live data. The header and filter rows are
        /// kept first, and the tile rows are appended after them.
        /// </summary>
        protected override void UpdatePageLiveDate(IList<BaseTileArgs> tilesIds, bool forceReload)
        {
            using (var itemPair = GetLiveData())
            {
                var (realm, liveData) = itemPair;

                if (liveData == null)
                {
                    return;
                }

                // Tiles are resolved by their ids before the write transaction starts.
                var tiles = realm.FindMany<AssetLiveData>(tilesIds)
                                 .ToList();

                realm.Write(() =>
                            {
                                // Stores a copy of the current pagination state with the items,
                                // built from PaginationModel by its constructor.
                                liveData.Pagination = new PaginationModel(PaginationModel);

                                // A forced reload removes only asset rows, so the header and
                                // filter rows survive and are not added twice.
                                if (forceReload)
                                {
                                    foreach (var item in liveData.Items.Where(i =>
                                                                                  i.ControlType ==
                                                                                  typeof(AssetLiveData).ToString()).ToList())
                                    {
                                        liveData.Items.Remove(item);
                                    }
                                }

                                // The header and filter rows are added only to an empty list, that
                                // is, on the first fill or after LoadDataAsync cleared everything.
                                // The header always comes before the filters.
                                if (liveData.Items.Count == 0)
                                {
                                    liveData.Items.Add(new VodsPageLiveData.VodsPageItem
                                                       {
                                                           ControlType = typeof(ProductHeaderCell).ToString(),
                                                           RenderItemOnFullSpan = true
                                                       });
                                    liveData.Items.Add(new VodsPageLiveData.VodsPageItem
                                                       {
                                                           ControlType = typeof(FiltersControlCell).ToString(),
                                                           RenderItemOnFullSpan = true
                                                       });
                                }

                                // Called inside the write transaction, because it assigns
                                // PurchaseLiveData on Realm-managed tile objects.
                                UpdateNavigationParameterForTVodsTiles(tiles);

                                liveData.Items.AddRange(tiles.Select(t => new VodsPageLiveData.VodsPageItem
                                                                          {
                                                                              Asset = t
                                                                          }));
                            });
            }
        }

        /// <summary>
        /// Shared completion path for every PaymentConfirmed sender. A message meant for another
        /// page only clears the processing flag; otherwise header, ownership and button are
        /// refreshed before the flag is cleared.
        /// </summary>
        private async Task OnPaymentCompletedAsync()
        {
            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                IsProcessingTransaction = false;
                return;
            }

            await LoadUserProductInformationAsync();

            UpdateBuyButton();

            FinishDataLoad();
            IsProcessingTransaction = false;
        }

        /// <summary>
        /// Builds the content-limit text for an advanced user product. For example, ContentLimit 10
        /// and ContentUsage 3 give the maximum text plus "7 left"; usage 10 or more gives the
        /// run-out text. A limit of 0 or less leaves LimitInfo untouched.
        /// </summary>
        private void SetLimitInfo()
        {
            if (Model.ProductHeaderModel.UserProduct?.ProductType != ProductType.Advanced)
            {
                return;
            }

            if (Model.ProductHeaderModel.UserProduct.ContentLimit > 0)
            {
                Model.ProductHeaderModel.LimitInfo = stringsService.Format("sdk.productMoviesLimitMax",
                                                                           new
                                                                           {
                                                                               value =
                                                                               Model.ProductHeaderModel.UserProduct
                                                                                    .ContentLimit
                                                                           });

                var contentLimit = Model.ProductHeaderModel.UserProduct.ContentLimit;
                var movieLimit = Model.ProductHeaderModel.UserProduct.ContentUsage;
                var moviesLeft = contentLimit - movieLimit;

                if (moviesLeft > 0)
                {
                    Model.ProductHeaderModel.LimitInfo += " " + stringsService.Format(
                                                              "sdk.productMoviesLimitCountLeft",
                                                              new { left = moviesLeft });
                }
                else
                {
                    Model.ProductHeaderModel.LimitInfo += " " + stringsService.Format(
                                                              "sdk.productMoviesLimitRunOut");
                }
            }
        }

        /// <summary>
        /// Restarts paging at the default pagination when a reload is forced or no tiles exist yet,
        /// so the base load fetches from the first page again.
        /// </summary>
        protected override async Task<bool> IncrementalLoadTilesAsync(
            bool forceReload = false)
        {
            using (var itemPair = GetLiveData())
            {
                var pageLiveData = itemPair.Item;

                if (pageLiveData == null)
                {
                    return false;
                }

                if (forceReload || pageLiveData.Tiles.Count == 0)
                {
                    PaginationModel =
                        new PaginationModel(CalleLinConstants.Pagination.DefaultModel);
                }
            }

            return await base.IncrementalLoadTilesAsync(forceReload)
                             .ConfigureAwait(false);
        }

        /// <summary>
        /// Queries only VOD and series tiles of the chosen categories and collections, restricted
        /// to this product's codename when one is set. The page and limit are taken from the
        /// current pagination.
        /// </summary>
        protected override Task<IList<BaseTileArgs>> GetTilesAsync(
            List<string> andCategoryCodenames,
            List<SortInfo> sortInfo)
        {
            var filterProductArgs = new FilterTilesV2Args
                                    {
                                        AndCategoryCodenames = andCategoryCodenames,
                                        Limit = PaginationModel.Limit,
                                        OrCollectionCodenames = orCollectionCodenames?.ToList(),
                                        OrProductCodenames = String.IsNullOrEmpty(Model.ProductCodename)
                                                                 ? null
                                                                 : new List<string> {Model.ProductCodename},
                                        Page = PaginationModel.NextPage,
                                        ProductType = Model.Parameters.ProductType.ToVideoProductType(),
                                        Sort = sortInfo.ToTilesSort(),
                                        TileTypes = new List<string>
                                                    {
                                                        "vod",
                                                        "ser"
                                                    },
                                    };

            return liveDataRepository.SyncFilterTilesAsync(
                filterProductArgs,
                PaginationModel);
        }

        /// <summary>
        /// Sets the button text, the purchase model and the visibility of the buy button from the
        /// header product, the user profile and the purchase configuration.
        /// </summary>
        protected virtual void UpdateBuyButton()
        {
            // Without a product there is nothing to buy, so the button keeps its hidden default.
            if (Model.ProductHeaderModel.Product == null)
            {
                return;
            }

            // Logged-in users get try-and-buy only if their profile lists this codename; guests
            // rely on the product's own HasTryAndBuy flag.
            var showTryAndBuy = userManager.IsLoggedIn
                                    ? (bool) (userManager.UserProfile?.AvailableTryAndBuyProductCodenames?.Contains(
                                                 Model.ProductHeaderModel.Product.Codename) ??
                                             false)
                                    : Model.ProductHeaderModel.Product.HasTryAndBuy;

            var isPurchaseAvailable = configurationContainer.Configuration.IsInAppPurchasesEnabled ||
                                      configurationContainer.Configuration.IsWebPurchasesEnabled;

            // With both in-app and web purchases disabled, the text explains how to watch instead.
            // Otherwise try-and-buy wins over the priced text.
            Model.ProductHeaderModel.BuyButtonText = (isPurchaseAvailable, showTryAndBuy) switch
                                                     {
                                                         (false, _) => stringsService.Format(
                                                             "sdk.howToWatchVodsInProductButton"),
                                                         (true, true) => stringsService.Format(
                                                             "sdk.buyButtonTryAndBuy"),
                                                         (true, false) => GetBuyButtonTextWithPrice()
                                                     };

            // The purchase model is built from the product alone, with empty strings and a null
            // final argument.
            Model.ProductHeaderModel.ProductPurchaseModel = userTransactionsService.GetProductPurchase(
                Model.ProductHeaderModel.Product,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                null);

            // An enabled subscription mode combined with any owned advanced product hides the
            // button for every product.
            var hasNetflix = configurationContainer.Configuration.IsNetflixSubscriptionModeEnabled && userManager.UserProfile?.Products?.Any(p => p.ProductType == ProductType.Advanced) == true;

            // Only an unpurchased advanced product shows the button, so basic products never do.
            Model.ProductHeaderModel.IsBuyButtonVisible =
                !Model.ProductHeaderModel.IsProductPurchased && !hasNetflix &&
                Model.ProductHeaderModel.Product.Type == ProductType.Advanced;
        }

        /// <summary>
        /// A cancel meant for another page only clears the flag; otherwise the data-load state
        /// finishes first.
        /// </summary>
        private void PaymentProcessCancelled(object sender)
        {
            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                IsProcessingTransaction = false;
                return;
            }

            FinishDataLoad();
            IsProcessingTransaction = false;
        }

        /// <summary>
        /// async void because MessagingCenter takes an Action callback. The handler's message
        /// display is awaited before loading finishes and the flag is cleared.
        /// </summary>
        private async void PaymentProcessFailed(
            object sender,
            PaymentMessageModel paymentMessageModel)
        {
            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                IsProcessingTransaction = false;
                return;
            }

            await paymentMessageHandler.HandleMessageAsync(paymentMessageModel);

            FinishDataLoad();
            IsProcessingTransaction = false;
        }

        /// <summary>
        /// The flag is set before the handler check, so this page shows processing even for another
        /// page's payment until a completion, cancel or failure message clears it.
        /// </summary>
        private void PaymentProcessStarted(object sender)
        {
            IsProcessingTransaction = true;

            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                return;
            }

            StartDataLoad(true);
        }

        /// <summary>
        /// The promo code is cleared and the data force-reloaded on every page, before the handler
        /// check; only the targeted page also refreshes the header product and the button.
        /// </summary>
        private async Task OnFreePromoCodeUsedAsync(object sender)
        {
            Model.PromoCode = null;
            Model.PromoCodeInfo = null;
            await LoadDataAsync(true);

            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                return;
            }

            // Load data to refresh page
            await LoadUserProductInformationAsync();

            UpdateBuyButton();
        }

        /// <summary>
        /// Applies the promo code to the product's minimum price. For example, a price of 50
        /// becomes 30 with an Amount discount of 20, 37.5 with a Percentage of 25, and 0 with an
        /// Amount of 80, because of the lower bound.
        /// </summary>
        private string GetBuyButtonTextWithPrice()
        {
            var minimumPrice = Model.ProductHeaderModel.Product.MinimumPrice.GetValueOrDefault();
            var promoCodeDetails = Model.PromoCodeInfo?.PromoCodeDetails;

            if (promoCodeDetails != null)
            {
                //Calculate button state based on promocode
                if (promoCodeDetails.Type == PromoCodeDiscountType.Free)
                {
                    // A free code on an advanced product returns the voucher text; on any other
                    // type the price 0 falls through to the priced text.
                    minimumPrice = 0;

                    if (Model.ProductHeaderModel.Product.Type == ProductType.Advanced)
                    {
                        //Show free watch information
                        return stringsService.Format("sdk.useVoucherButton");
                    }
                }
                else if (promoCodeDetails.Type == PromoCodeDiscountType.Amount)
                {
                    minimumPrice = Math.Max(0m, minimumPrice - promoCodeDetails.DiscountAmount);
                }
                else if (promoCodeDetails.Type == PromoCodeDiscountType.Percentage)
                {
                    // The percentage factor is computed as a double and converted to decimal
                    // before it scales the price.
                    minimumPrice = Math.Max(
                        0m,
                        minimumPrice - (minimumPrice * (decimal) (0.01 * promoCodeDetails.DiscountPercentage)));
                }
            }

            // The price is formatted in defaultCurrency, whatever currency the product or the
            // discount amount uses.
            return stringsService.Format(
                "sdk.buyButton",
                new
                {
                    price = currencyFormatter.Format(
                        minimumPrice,
                        defaultCurrency)
                });
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Each Unsubscribe call matches one constructor subscription by sender type, argument type
        /// and message name.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing only on explicit disposal mirrors the constructor's seven subscriptions.
            if (disposing)
            {
                MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(
                    this,
                    "PaymentCancelled");

                MessagingCenter.Unsubscribe<IPurchaseCommandHandler>(
                    this,
                    "FreePromoCodeUsed");

                MessagingCenter.Unsubscribe<PurchasableWebViewProductsListController.PaymentConfirmedEventHandler>(
                    this,
                    "PaymentConfirmed");

                MessagingCenter.Unsubscribe<BuyProductController.PaymentConfirmedEventHandler>(
                    this,
                    "PaymentConfirmed");

                MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(
                    this,
                    "PaymentStarted");

                MessagingCenter.Unsubscribe<IInAppBillingService, IInAppProductPurchaseModel>(
                    this,
                    "PaymentConfirmed");

                MessagingCenter.Unsubscribe<IInAppBillingService, PaymentMessageModel>(
                    this,
                    "PaymentFailed");
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
