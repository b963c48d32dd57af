/*
 * Loads the operator's price list and turns each product into a tile, marking the products held by
 * the logged-in user's profile as bought. IsProcessingTransaction disables the page while a
 * purchase runs. Purchase progress arrives through MessagingCenter: start and cancel messages from
 * purchase command handlers set and clear the flag, and a failure goes to the payment message
 * handler. A confirmation reloads the whole list through OnAppearingAsync. The subscriptions are
 * made in the constructor and removed only in Dispose.
 */
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The price list page: the products of the operator's price list ("price-list-products"),
    /// each with its purchase (bought ones show their label instead of the buy button); the page
    /// is disabled while a purchase runs, shows a failed payment's message and lists again once one
    /// is confirmed.
    /// </summary>
    public class PriceListPageController : BaseController<PriceListPageModel>, IAppearingAsync, IBuyController
    {
        private const string PriceListProductsCodename = "price-list-products";

        private readonly IUserTransactionsService userTransactionsService;
        private readonly IUserManager userManager;
        private readonly IStringsService stringsService;
        private readonly IPaymentMessageHandler paymentMessageHandler;
        /// <summary>
        /// True from a "PaymentStarted" message until the next cancel, failure or reload.
        /// </summary>
        private bool isProcessingTransaction;

        public PriceListPageController(IUserTransactionsService userTransactionsService, IUserManager userManager, IStringsService stringsService, IPaymentMessageHandler paymentMessageHandler)
        {
            this.userTransactionsService = userTransactionsService;
            this.userManager = userManager;
            this.stringsService = stringsService;
            this.paymentMessageHandler = paymentMessageHandler;

            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentStarted", _ => IsProcessingTransaction = true);
            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled", _ => IsProcessingTransaction = false);
            MessagingCenter.Subscribe<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed", PaymentProcessFailed);
            // A confirmed payment reruns the appearing load, which also clears the processing flag
            // and refreshes which products show as bought.
            MessagingCenter.Subscribe<IInAppBillingService, IInAppProductPurchaseModel>(this, "PaymentConfirmed", async (_, __) => await OnAppearingAsync());
        }

        public bool IsProcessingTransaction
        {
            get => isProcessingTransaction;
            private set => SetProperty(ref isProcessingTransaction, value);
        }

        public async Task OnAppearingAsync()
        {
            // Cleared first, so a reload after a confirmation re-enables the page.
            IsProcessingTransaction = false;
            StartDataLoad();
            // A null result from the service is treated as an empty list below.
            var products = (await userTransactionsService.GetPriceListProductsAsync(PriceListProductsCodename).ConfigureAwait(false))?.ToList();
            // Owned codenames are gathered only for a logged-in user. When logged out, or when the
            // profile has no products, the list is null and every product shows as not bought.
            var ownedCodenames = userManager.IsLoggedIn
                ? userManager.UserProfile?.Products?.Select(p => p.ProductCodename).ToList()
                : null;

            var items = (products ?? new System.Collections.Generic.List<VellaTix.Sdk.Abstractions.Contracts.Messages.ProductResult>())
                .Select(product =>
                {
                    // Comparing with true turns a null owned list into false.
                    var isBought = ownedCodenames?.Contains(product.Codename) == true;
                    return new PriceItemTileModel
                    {
                        ProductCodename = product.Codename,
                        Name = product.Name,
                        Description = product.Description,
                        IsBought = isBought,
                        IsBoughtLabel = stringsService.Format("sdk.activePackageShortLabel"),
                        IsBuyButtonVisible = !isBought,
                        BuyButtonText = stringsService.Format("sdk.payButton"),
                        ProductPurchaseModel = userTransactionsService.GetProductPurchase(product)
                    };
                })
                .ToList();

            // Each load replaces the collection with a new one instead of editing the old one.
            Model.Products = new ThreadSafeObservableCollection<PriceItemTileModel>(items);
            // The "no products" label shows only for an empty list, which includes a null result
            // from the service.
            Model.IsRegionWithoutProductsLabelVisible = !items.Any();
            FinishDataLoad();
        }

        protected override void Dispose(bool disposing)
        {
            // Each Unsubscribe uses the same message name and type arguments as its Subscribe;
            // MessagingCenter matches on both, so a different pair would leave the subscription
            // active.
            if (disposing)
            {
                MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentStarted");
                MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled");
                MessagingCenter.Unsubscribe<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed");
                MessagingCenter.Unsubscribe<IInAppBillingService, IInAppProductPurchaseModel>(this, "PaymentConfirmed");
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The handler shows the message only when it accepts this controller. The processing flag
        /// is cleared in either case.
        /// </summary>
        private async void PaymentProcessFailed(object sender, PaymentMessageModel paymentMessageModel)
        {
            if (paymentMessageHandler.CanHandlePaymentMessage(this))
            {
                await paymentMessageHandler.HandleMessageAsync(paymentMessageModel);
            }

            IsProcessingTransaction = false;
        }
    }
}
