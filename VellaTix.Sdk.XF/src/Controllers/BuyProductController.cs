/*
 * Backs the buy-product page: it loads the "price-list-products" price list and turns it into
 * selectable tiles, each carrying its own BuyProductModel for the purchase. Only products with a
 * price accepted by the payment service name handler, and whose codename the page was given,
 * become tiles. SetParameter must run before the page appears, because it fills the Model that the
 * product filter and the portal payment URL rely on. Payment progress arrives through
 * MessagingCenter: start and finish messages toggle the loading state, and a confirmed portal
 * payment navigates back. A token change from the user manager pushes the Model to
 * WhenRequestReload subscribers.
 */
using System;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Tiles.Models;
using Belberel.Sdk.Abstractions.Services;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using ProductResult = VellaTix.Sdk.Abstractions.Contracts.Messages.ProductResult;

namespace VellaTix.Sdk.XF.Controllers
{
    public class BuyProductController
        : BaseController<BuyProductModel>, IAppearingAsync
    {
        private const string PriceListProductsCodename = "price-list-products";
        private readonly ICurrencyFormatter currencyFormatter;
        private readonly IDevicePlatform devicePlatform;
        /// <summary>
        /// Holds the user-state subscription made in the constructor; Dispose disposes each entry.
        /// </summary>
        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();
        /// <summary>
        /// Feeds WhenRequestReload; it receives the Model each time OnUserStateChanged sees a new
        /// token, and it is completed in Dispose.
        /// </summary>
        private readonly ISubject<BuyProductModel> requestReloadSubject
            = new Subject<BuyProductModel>();
        private readonly IInAppBillingService inAppBillingService;
        private readonly VellaTix.Sdk.Abstractions.Services.IPaymentServiceNameHandler<PriceResult> paymentServiceNameHandler;
        private readonly INavigationService navigationService;
        private readonly ISettingsManager settingsManager;
        private readonly IStringsService stringsService;
        private readonly ITokenManager tokenManager;
        private readonly IUserManager userManager;
        private readonly IUserTransactionsService userTransactionsService;
        private ThreadSafeObservableCollection<BuyProductTileModel> products;
        private BuyProductTileModel selectedProduct;
        private ICommand itemSelectedCommand;

        public BuyProductController(
            ICurrencyFormatter currencyFormatter,
            IDevicePlatform devicePlatform,
            IInAppBillingService inAppBillingService,
            INavigationService navigationService,
            ISettingsManager settingsManager,
            IStringsService stringsService,
            ITokenManager tokenManager,
            IUserManager userManager,
            IUserTransactionsService userTransactionsService,
            VellaTix.Sdk.Abstractions.Services.IPaymentServiceNameHandler<PriceResult> paymentServiceNameHandler)
        {
            this.paymentServiceNameHandler = paymentServiceNameHandler;
            this.currencyFormatter = currencyFormatter;
            this.devicePlatform = devicePlatform;
            this.inAppBillingService = inAppBillingService;
            this.navigationService = navigationService;
            this.settingsManager = settingsManager;
            this.stringsService = stringsService;
            this.tokenManager = tokenManager;
            this.userManager = userManager;
            this.userTransactionsService = userTransactionsService;

            // User state is watched from construction until Dispose, so a login or logout while
            // the page is open updates the token and the login button.
            subscriptions.Add(
                this.userManager
                    .WhenUserStateChanged
                    .Subscribe(OnUserStateChanged));

            SetCommands();
            // The MessagingCenter handlers registered here hold this instance as the subscriber
            // and are removed again in Dispose.
            SubscribeMessagingCenterCommands();
        }

        public ThreadSafeObservableCollection<BuyProductTileModel> Products
        {
            get => products;
            set
            {
                // Equals covers nulls and reference equality, so assigning the same collection
                // again raises no PropertyChanged; the other two setters follow the same rule.
                if (Equals(products, value))
                {
                    return;
                }

                products = value;
                OnPropertyChanged();
            }
        }

        public BuyProductTileModel SelectedProduct
        {
            get => selectedProduct;
            set
            {
                if (Equals(selectedProduct, value))
                {
                    return;
                }

                selectedProduct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Exposed only as an observable, so subscribers can neither push values nor complete it.
        /// </summary>
        public IObservable<BuyProductModel> WhenRequestReload
            => requestReloadSubject.AsObservable();

        public ICommand ItemSelectedCommand
        {
            get => itemSelectedCommand;
            private set
            {
                if (Equals(itemSelectedCommand, value))
                {
                    return;
                }

                itemSelectedCommand = value;
                OnPropertyChanged();
            }
        }

        public async Task OnAppearingAsync()
        {
            // Once IsLoaded is true, later appearances return at once without requesting the price
            // list again.
            if (IsLoaded)
            {
                return;
            }

            StartDataLoad(false);

            var products = await GetBuyProductItemsAsync();
            // When the request yields null or no matching products, Products keeps its previous
            // value and no tile is selected, but the load is still finished.
            if (products != null && products.Any())
            {
                Products = new ThreadSafeObservableCollection<BuyProductTileModel>(products);
                // The first tile becomes the default choice; both SelectedProduct and the tile's
                // IsSelected flag are set, so the bound selection and the list agree.
                SelectedProduct = Products.First();
                SelectedProduct.IsSelected = true;
            }

            FinishDataLoad();
        }

        public void SetParameter(BuyProductModel model)
        {
            // UriBuilder keeps the scheme, host and port of the Video.Urls.PortalUrl setting and
            // replaces its path with mobile-payment. A null or malformed setting makes the
            // constructor throw.
            var baseUri = new UriBuilder(settingsManager.GetSetting("Video.Urls.PortalUrl") as string)
                              {
                                  Path = "mobile-payment"
                              };
            // Only the asset, page key, codenames and promo code come from the caller; the
            // platform and the token come from the injected services.
            Model.AssetId = model.AssetId;
            Model.PageKey = model.PageKey;
            Model.ProductCodenames = model.ProductCodenames;
            Model.PlatformCodename = devicePlatform.PlatformCodename;
            Model.Token = tokenManager.Token;
            Model.PromoCode = model.PromoCode;
            // The login button shows only when there is no usable token, that is when it is null,
            // empty or whitespace.
            Model.IsLoginButtonVisible = string.IsNullOrWhiteSpace(Model.Token);
            Model.BaseUrl = baseUri.ToString();
            Model.PromoCode = model.PromoCode;
            Model.UpdateUrl();
            Model.LoginButtonCommand = new Command(() => navigationService.NavigationPages.NavigateToAsync("Login"));
            // A new handler is created on each call; the PaymentConfirmed message it sends is what
            // the subscription in SubscribeMessagingCenterCommands answers by going back.
            Model.PaymentConfirmedEventHandler = new PaymentConfirmedEventHandler(userManager);
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            ItemSelectedCommand = new Command<BuyProductTileModel>
                (GetSwitchingOffer);

            // The chosen tile is marked and made SelectedProduct, then every tile's IsSelected is
            // set by codename match, so only tiles sharing the chosen codename stay selected;
            // choosing B among A, B and C leaves only B selected.
            void GetSwitchingOffer(BuyProductTileModel product)
            {
                product.IsSelected = true;
                SelectedProduct = product;

                foreach (var productItem in Products)
                {
                    productItem.IsSelected = productItem.ProductCodename == product.ProductCodename;
                }
            }
        }

        private void OnUserStateChanged(UserInfo userInfo)
        {
            // Nothing happens while the token is unchanged, so repeated state notifications
            // carrying the same token trigger no reload.
            if (tokenManager.Token == Model.Token)
            {
                return;
            }

            Model.Token = tokenManager.Token;
            Model.IsLoginButtonVisible = string.IsNullOrWhiteSpace(Model.Token);
            // Subscribers receive the same Model instance, already updated with the new token and
            // login button state.
            requestReloadSubject.OnNext(Model);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeMessagingCenterCommands();

                foreach (var subscription in subscriptions)
                {
                    subscription.Dispose();
                    requestReloadSubject.OnCompleted();
                }
            }

            base.Dispose(disposing);
        }

        private void SubscribeMessagingCenterCommands()
        {
            // Subscriptions are filtered by sender type: PaymentStarted is accepted only from
            // BuyCommand, while PaymentFinished is accepted from either BuyCommand or the in-app
            // billing service, and both senders end the loading state.
            MessagingCenter.Subscribe<BuyCommand>(this, "PaymentStarted", PaymentProcessStarted);

            MessagingCenter.Subscribe<BuyCommand>(this, "PaymentFinished", PaymentProcessFinished);

            MessagingCenter.Subscribe<IInAppBillingService>(this, "PaymentFinished", PaymentProcessFinished);

            // A confirmed payment (the portal's, told by this page's web view) closes this page.
            MessagingCenter.Subscribe<PaymentConfirmedEventHandler>(this, "PaymentConfirmed", async payment =>
            {
                await navigationService.GoBackAsync();
            });
        }

        private void UnsubscribeMessagingCenterCommands()
        {
            // Each Unsubscribe matches one Subscribe call by sender type and message name, so a
            // new subscription needs a matching line here.
            MessagingCenter.Unsubscribe<BuyCommand>(this, "PaymentStarted");
            MessagingCenter.Unsubscribe<BuyCommand>(this, "PaymentFinished");
            MessagingCenter.Unsubscribe<IInAppBillingService>(this, "PaymentFinished");
            MessagingCenter.Unsubscribe<PaymentConfirmedEventHandler>(this, "PaymentConfirmed");
        }

        private async Task<IEnumerable<BuyProductTileModel>> GetBuyProductItemsAsync()
        {
            // A null result from the service makes the method return null, which OnAppearingAsync
            // treats like an empty list.
            var products = await userTransactionsService.GetPriceListProductsAsync(PriceListProductsCodename);
            // TakeWhile keeps products from the start of the list only up to the first product
            // that has no price accepted by the handler; with A (valid price), B (none) and C
            // (valid), only A can pass. Where then keeps those whose codename is in
            // Model.ProductCodenames, which SetParameter must already have set.
            return products?.TakeWhile(x => x.Prices.Where(price => paymentServiceNameHandler.IsPaymentServiceNameValid(price))?.Any() == true)
                .Where(x => Model.ProductCodenames.Contains(x.Codename)).Select(p =>
            {
                // A product counts as bought only for a logged-in user whose profile lists its
                // codename; a null product list in the profile gives false.
                var isBought = userManager.IsLoggedIn && userManager.UserProfile.Products?.Any(up => up.ProductCodename == p.Codename) == true;

                // Each tile gets its own BuyProductModel limited to that one product's codename,
                // with its prices and store product ids, so buying from a tile buys only that
                // product.
                return new BuyProductTileModel
                {
                    Name = p.Name,
                    Description = p.Description,
                    IsBought = isBought,
                    Price = GetMobilePrice(p),
                    BuyProductModel = new BuyProductModel
                    {
                        ProductCodenames = new [] { p.Codename },
                        PageKey = "BuyProduct", Prices = p.Prices,
                        ExternalProductsIds = GetStoreProductType(p),
                    },
                    MobileLayoutKind = "buy-product-ios-item",
                    ProductCodename = p.Codename
                };
            });
        }

        /// <summary>
        /// Both handlers drive the base class loading state and ignore the sender.
        /// </summary>
        private void PaymentProcessFinished(object sender) => FinishDataLoad();

        private void PaymentProcessStarted(object sender) => StartDataLoad(true);

        private string GetMobilePrice(ProductResult product)
        {
            // The shown price is the first one the handler accepts; with no product, no prices or
            // no accepted price, the tile shows an empty string.
            var price = product?.Prices?.FirstOrDefault(x => paymentServiceNameHandler.IsPaymentServiceNameValid(x));
            if (price == null)
            {
                return string.Empty;
            }

            // When the price has no currency, PLN is used for formatting.
            var priceFormatted = currencyFormatter.Format(price.GrossValue, price.Currency ?? "PLN");
            // The duration is shown in whole days: 4320 minutes give 3, while 1439 minutes give 0,
            // because TimeSpan.Days drops the remainder.
            return stringsService.Format("sdk.priceDescriptionDaily", (priceFormatted, TimeSpan.FromMinutes(product.DurationMinutes).Days));
        }

        private bool ValidatePriceListItem(PriceResult price) => paymentServiceNameHandler.IsPaymentServiceNameValid(price);

        /// <summary>
        /// Created in SetParameter with the controller's user manager; HandleEvent refreshes the
        /// user profile and then sends the PaymentConfirmed message that makes the controller go
        /// back.
        /// </summary>
        public class PaymentConfirmedEventHandler
            : WebViewEventHandler
        {
            private readonly IUserManager userManager;

            public PaymentConfirmedEventHandler(IUserManager userManager) => this.userManager = userManager;

            /// <summary>
            /// async void: an exception from the profile refresh is not observed by the caller, and
            /// the message is sent after the refresh has been attempted, even when it fails.
            /// </summary>
            public override async void HandleEvent()
            {
                try
                {
                    await userManager.GetUserProfileAsync();
                }
                catch (Exception)
                {
                    // The payment is already confirmed; a failed profile refresh must not stop the message.
                }
                Xamarin.Forms.MessagingCenter.Send(this, "PaymentConfirmed");
            }
        }

        /// <summary>
        /// Builds the store product id map for a tile from the Apple_AppleProductId and
        /// Google_GoogleProductId custom attributes. A null product, or a missing or non-string
        /// attribute, leaves that key out, so the result can be empty but is never null.
        /// </summary>
        internal static IDictionary<string, string> GetStoreProductType(ProductResult? product)
        {
            var possibleCollection = new List<KeyValuePair<string, string>>
                                         {
                                             Parse("Apple_AppleProductId"), Parse("Google_GoogleProductId")
                                         };

            return possibleCollection?.Where(x => !string.IsNullOrEmpty(x.Value) && !string.IsNullOrEmpty(x.Key)).ToDictionary(x => x.Key, x => x.Value);

            KeyValuePair<string, string> Parse(string key)
            {
                // A missing attribute yields the default pair with null key and value, which the
                // filter above drops; with only Apple_AppleProductId set to a string, the map
                // holds that single entry.
                var result = new KeyValuePair<string, string>();
                object item = null;
                if (product?.CustomAttributes?.TryGetValue(key, out item) == true && item is string attribute)
                {
                    result = new KeyValuePair<string, string>(key, attribute);
                }

                return result;
            }
        }
    }
}
