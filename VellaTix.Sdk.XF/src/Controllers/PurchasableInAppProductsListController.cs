/*
 * Drives a product-picker page: when it appears it fetches a price list and keeps only the
 * products passed in through SetParameter. It turns them into tile models grouped into an Svod
 * section and a Tvod section, preselects the first tile and sets the buy-button text. The
 * selection command moves the IsSelected flag between tiles and refreshes that text. Payment
 * messages from MessagingCenter toggle IsProcessingTransaction and the load state, and a confirmed
 * payment or a qualifying login navigates back. SetParameter must run before OnAppearingAsync,
 * because the product filter and the Tvod asset codename depend on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Services.Implementations;
using VellaTix.Sdk.XF.Tiles.Models;
using Belberel.Social.Abstractions.Infrastructure;
using Xamarin.Forms;

using SelectionChangedEventArgs = Xamarin.Forms.SelectionChangedEventArgs;
using Dordenor.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.Controllers
{
    public class PurchasableInAppProductsListController : BaseController<PurchasableInAppProductsModel>, IAppearingAsync, IBuyController
    {
        /// <summary>
        /// Codename of the price list passed to the transactions service; every tile is built from
        /// an entry of this list.
        /// </summary>
        private const string PriceListProductsCodename = "price-list-products";

        private readonly ICurrencyFormatter currencyFormatter;
        private readonly INavigationService navigationService;
        private readonly IPaymentMessageHandler paymentMessageHandler;
        private readonly IStringsService stringsService;
        /// <summary>
        /// Holds the user-state subscription made in the constructor; Dispose disposes every entry.
        /// </summary>
        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();
        /// <summary>
        /// Receives the model in OnUserStateChanged each time the stored token is replaced, and is
        /// completed in Dispose.
        /// </summary>
        private readonly ISubject<PurchasableInAppProductsModel> requestReloadSubject = new Subject<PurchasableInAppProductsModel>();
        private readonly ITokenManager tokenManager;
        private readonly IUserManager userManager;
        private readonly IProductBuyDescriptionService productDescriptionService;
        private readonly IUserTransactionsService userTransactionsService;

        /// <summary>
        /// Set to true by the PaymentStarted message and back to false by the cancel and fail
        /// messages; while true, OnAppearingAsync skips loading.
        /// </summary>
        private bool isProcessingTransaction;
        private ThreadSafeObservableCollection<Grouping<string, PurchaseProductTileModel>> productsGrouped;
        private PurchaseProductTileModel selectedProduct;
        /// <summary>
        /// Taken from the first product in SetParameter; it is copied onto Tvod purchase models and
        /// used by HandleUserLogIn to check content rights.
        /// </summary>
        private string assetCodename;
        private ICommand itemSelectedCommand;

        // ReSharper disable once TooManyDependencies
        public PurchasableInAppProductsListController(ICurrencyFormatter currencyFormatter,
                                                      INavigationService navigationService,
                                                      IPaymentMessageHandler paymentMessageHandler,
                                                      IStringsService stringsService,
                                                      ITokenManager tokenManager,
                                                      IUserManager userManager,
                                                      IUserTransactionsService userTransactionsService,
                                                      IProductBuyDescriptionService productDescriptionService)
        {
            this.currencyFormatter = currencyFormatter;
            this.navigationService = navigationService;
            this.paymentMessageHandler = paymentMessageHandler;
            this.stringsService = stringsService;
            this.tokenManager = tokenManager;
            this.userManager = userManager;
            this.userTransactionsService = userTransactionsService;
            this.productDescriptionService = productDescriptionService;
            subscriptions.Add(this.userManager.WhenUserStateChanged.Subscribe(OnUserStateChanged));

            SetCommands();

            // Each subscription uses this controller as subscriber, and Dispose unsubscribes with
            // the same sender and argument types, which MessagingCenter needs to match the entry.
            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled", PaymentProcessCancelled);
            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentStarted", PaymentProcessStarted);
            // A confirmed in-app payment closes this page by navigating back.
            MessagingCenter.Subscribe<IInAppBillingService, IInAppProductPurchaseModel>(this, "PaymentConfirmed", async (_, args) =>
            {
                await this.navigationService.GoBackAsync();
            });
            MessagingCenter.Subscribe<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed", PaymentProcessFinished);
            // A login message may close the page; HandleUserLogIn decides from rights or owned
            // products.
            MessagingCenter.Subscribe<IAuthHandler>(this, "LogIn", async _ => await HandleUserLogIn());
        }

        public bool IsProcessingTransaction
        {
            get { return isProcessingTransaction; }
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

        public ThreadSafeObservableCollection<Grouping<string, PurchaseProductTileModel>> ProductsGrouped
        {
            get { return productsGrouped; }
            set
            {
                // Assigning the same collection raises no change notification, so bound views are
                // not refreshed needlessly.
                if (Equals(productsGrouped, value))
                {
                    return;
                }

                productsGrouped = value;
                OnPropertyChanged(nameof(ProductsGrouped));
            }
        }

        public PurchaseProductTileModel SelectedProduct
        {
            get { return selectedProduct; }
            set
            {
                if (Equals(selectedProduct, value))
                {
                    return;
                }

                selectedProduct = value;
                OnPropertyChanged(nameof(SelectedProduct));
            }
        }

        public ICommand ItemSelectedCommand
        {
            get { return itemSelectedCommand; }
            private set
            {
                if (Equals(itemSelectedCommand, value))
                {
                    return;
                }

                itemSelectedCommand = value;
                OnPropertyChanged(nameof(ItemSelectedCommand));
            }
        }

        public async Task OnAppearingAsync()
        {
            // Loading runs once per controller and is skipped during a payment, so returning to
            // the page mid-purchase does not rebuild the list and lose the selection.
            if (IsLoaded || IsProcessingTransaction)
            {
                return;
            }

            // FinishDataLoad is reached even when no tiles are found, so the load state always
            // closes on a normal run.
            StartDataLoad();

            var purchaseProductTileModels = (await GetBuyProductItemsAsync()).ToArray();
            if (purchaseProductTileModels.Any())
            {
                // Example: five tiles, three Svod and two Tvod, give two groups with Svod first;
                // only Tvod tiles give one group; tiles of any other type fall into no group.
                var svodmodels = purchaseProductTileModels.Where(x => x.ProductPurchaseModel.ProductType == ProductType.Svod).ToArray();
                Grouping<string, PurchaseProductTileModel> svodGroup =
                    svodmodels.Any() ? new Grouping<string, PurchaseProductTileModel>(stringsService.Format("sdk.paymentDialogSvod"), svodmodels) : null;
                var tvodModels = purchaseProductTileModels.Where(x => x.ProductPurchaseModel.ProductType == ProductType.Tvod).ToArray();
                Grouping<string, PurchaseProductTileModel> tvodGroup =
                    tvodModels.Any() ? new Grouping<string, PurchaseProductTileModel>(stringsService.Format("sdk.paymentDialogTvod"), tvodModels) : null;
                // A null group stands for an empty section and is dropped, so no empty header is
                // shown.
                var grouped = new[] { svodGroup, tvodGroup }.Where(x => x != null);
                ProductsGrouped = new ThreadSafeObservableCollection<Grouping<string, PurchaseProductTileModel>>(grouped);
                // The first tile of the first group is preselected; because the Svod group is
                // placed first, an Svod tile wins whenever one exists.
                var first = ProductsGrouped?.FirstOrDefault()?.FirstOrDefault();
                if (first != null)
                {
                    SelectedProduct = first;
                    SelectedProduct.IsSelected = true;
                }
            }

            // Runs even with no products; with no selection the plain pay text is used.
            UpdateBuyButtonText();

            FinishDataLoad();
        }

        /// <summary>
        /// The first product supplies the asset codename and name; an empty sequence leaves both
        /// null.
        /// </summary>
        public void SetParameter(IEnumerable<IProductPurchaseModel> purchasableProducts)
        {
            Model.PurchasableProducts = purchasableProducts;
            var productPurchaseModels = Model.PurchasableProducts.ToArray();
            assetCodename = productPurchaseModels.FirstOrDefault()?.AssetCodename;
            Model.AssetName = productPurchaseModels.FirstOrDefault()?.AssetName;
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            // Bound to a collection view's selection change: clears the flag on the previous tile,
            // flags the new one, stores it and refreshes the button text.
            ItemSelectedCommand = new Command<SelectionChangedEventArgs>(async args =>
            {
                var previousSelected = args.PreviousSelection?.FirstOrDefault() as PurchaseProductTileModel;
                if (previousSelected != null)
                {
                    previousSelected.IsSelected = false;
                }

                var currentSelected = args.CurrentSelection?.FirstOrDefault() as PurchaseProductTileModel;
                if (currentSelected != null)
                {
                    // The preselected tile from OnAppearingAsync is not in PreviousSelection, so
                    // the stored SelectedProduct is cleared as well.
                    SelectedProduct.IsSelected = false;
                    currentSelected.IsSelected = true;
                    SelectedProduct = currentSelected;
                }

                UpdateBuyButtonText();
            });
        }

        private void OnUserStateChanged(UserInfo userInfo)
        {
            // Only a changed token counts; repeated state events with the same token do nothing.
            if (tokenManager.Token == Model.Token)
            {
                return;
            }

            Model.Token = tokenManager.Token;
            // A null, empty or whitespace token means no user, so the login button is shown.
            Model.IsLoginButtonVisible = string.IsNullOrWhiteSpace(Model.Token);
            requestReloadSubject.OnNext(Model);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled");
                MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentStarted");
                MessagingCenter.Unsubscribe<IInAppBillingService, IInAppProductPurchaseModel>(this, "PaymentConfirmed");
                MessagingCenter.Unsubscribe<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed");
                MessagingCenter.Unsubscribe<IAuthHandler>(this, "LogIn");

                foreach (var disposable in subscriptions)
                {
                    disposable.Dispose();
                    // Completes the reload subject so its subscribers get the end-of-sequence
                    // signal on disposal.
                    requestReloadSubject.OnCompleted();
                }
            }

            base.Dispose(disposing);
        }

        private void UpdateBuyButtonText()
        {
            // The try-and-buy text applies when the user profile lists the selected product's
            // codename; a null profile makes the comparison with true fail, so the pay text is
            // used.
            var isTvod = SelectedProduct != null &&
                         userManager.UserProfile?.AvailableTryAndBuyProductCodenames.Contains(SelectedProduct.ProductPurchaseModel.ProductCodename) == true;
            Model.BuyButtonText = isTvod ? stringsService.Format("sdk.buyButtonTryAndBuy") : stringsService.Format("sdk.payButton");
        }

        private async Task<IEnumerable<PurchaseProductTileModel>> GetBuyProductItemsAsync()
        {
            // The query is lazy: the service call's result is projected and filtered only when
            // OnAppearingAsync enumerates it with ToArray.
            return (await userTransactionsService.GetPriceListProductsAsync(PriceListProductsCodename))?
                .Select(x =>
                {
                    // The purchase model is built from the price-list entry alone, with empty
                    // strings and a null for the remaining arguments.
                    var productPurchaseModel = userTransactionsService.GetProductPurchase(x, string.Empty, string.Empty, string.Empty, string.Empty, null);
                    if (productPurchaseModel.ProductType == ProductType.Tvod)
                    {
                        // Tvod products are bought for a specific asset, so they take the codename
                        // stored by SetParameter.
                        productPurchaseModel.AssetCodename = assetCodename;
                    }

                    // Entries without a price become null here and are removed by the final
                    // filter.
                    if (productPurchaseModel?.Price != null)
                    {
                        var priceText = productDescriptionService.GetPriceLabel(productPurchaseModel);
                        return new PurchaseProductTileModel
                        {
                            Name = x.Name,
                            Description = x.Description,
                            Price = priceText,
                            Duration = productDescriptionService.GetDurationLabel(x),
                            ProductCodename = x.Codename,
                            ProductPurchaseModel = productPurchaseModel,
                            PaymentDescription =
                                x.Type == ProductType.Tvod ? productDescriptionService.GetTVODPaymentDescription(x) : productDescriptionService.GetTryAndBuyInfoLabelDescription(x),
                            PriceDescription = x.Type == ProductType.Tvod ? $"{stringsService.Format("sdk.paymentDialogTvod")} - {priceText}" : $"{x.Name} - {priceText}"
                        };
                    }

                    return null;
                })
                .Where(x => x?.Price != null && Model.PurchasableProducts?.Any(p => p.ProductCodename == x.ProductCodename) == true);
        }

        private async Task HandleUserLogIn()
        {
            // Messages sent while no user is logged in are ignored.
            if (!userManager.IsLoggedIn)
            {
                return;
            }

            if (!string.IsNullOrEmpty(assetCodename))
            {
                var checkContentRightsResponse = await userTransactionsService.CheckContentRightsAsync(assetCodename);
                // The page closes only when the user can now play the asset and no longer needs to
                // buy it; a null response keeps it open.
                if (checkContentRightsResponse != null && checkContentRightsResponse.CanPlay && !checkContentRightsResponse.CanBuy)
                {
                    await navigationService.GoBackAsync();
                }
            }
            else
            {
                var product = Model.PurchasableProducts?.FirstOrDefault();
                // Without an asset, the page closes if the profile already owns the first passed
                // product.
                if (product != null && userManager.UserProfile.Products?.Any(up => up.ProductCodename == product.ProductCodename) == true)
                {
                    await navigationService.GoBackAsync();
                }
            }
        }

        private void PaymentProcessCancelled(object sender)
        {
            // When the handler does not accept this controller, only the processing flag is reset;
            // the load state is left alone.
            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                IsProcessingTransaction = false;
                return;
            }

            FinishDataLoad();
            IsProcessingTransaction = false;
        }

        /// <summary>
        /// async void because MessagingCenter expects a void callback; the handler processes the
        /// failure message before the load state closes and the processing flag drops.
        /// </summary>
        private async void PaymentProcessFinished(object sender, PaymentMessageModel paymentMessageModel)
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

        private void PaymentProcessStarted(object sender)
        {
            // The flag is raised before the handler check, so even a payment this controller does
            // not handle blocks reloading in OnAppearingAsync.
            IsProcessingTransaction = true;
            if (!paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                return;
            }

            // Only a payment this controller handles enters the loading state, with true as the
            // argument.
            StartDataLoad(true);
        }
    }
}
