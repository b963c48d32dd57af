/*
 * Chooses the purchase path for a product after checking the login state. In-app products go
 * through the billing service. Every other product opens the BuyProduct page with a
 * BuyProductModel built from the product's fields. For in-app payments this handler itself reports
 * only the start and a cancellation, through the base class's Notify methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Runs a purchase: a guest is sent to log in first; an in-app product through the store's billing (its answer arrives as the
    /// billing service's PaymentConfirmed / PaymentFailed messages), any other product on the
    /// portal's buy page; a free promo code is redeemed and announced as "FreePromoCodeUsed".
    /// </summary>
    public class PurchaseCommandHandler : BasePurchaseCommandHandler
    {
        private readonly IInAppBillingService inAppBillingService;
        private readonly INavigationService navigationService;
        private readonly IPromoCodesService promoCodesService;
        private readonly IUserManager userManager;

        public PurchaseCommandHandler(IInAppBillingService inAppBillingService, INavigationService navigationService, IPromoCodesService promoCodesService, IUserManager userManager)
        {
            this.userManager = userManager;
            this.inAppBillingService = inAppBillingService;
            this.navigationService = navigationService;
            this.promoCodesService = promoCodesService;
        }

        public override async Task HandlePurchaseCommandAsync(IProductPurchaseModel product)
        {
            // A guest is only navigated to Login; nothing is bought and no payment-started notice
            // is sent in this call.
            if (!userManager.IsLoggedIn)
            {
                await navigationService.NavigationPages.NavigateToAsync("Login");
                return;
            }

            if (product is IInAppProductPurchaseModel inAppProduct)
            {
                // Started is reported before the store flow begins, so any cancelled notice from
                // this call always follows a started one.
                NotifyPaymentStarted();
                await inAppBillingService.PurchaseAsync(inAppProduct);
                // After the store flow returns, ownership is checked. If the item is not owned,
                // the attempt counts as cancelled; a completed purchase is not reported from here.
                if (!await inAppBillingService.WasItemPurchased(inAppProduct))
                {
                    NotifyPaymentCancelled();
                }

                return;
            }

            // The buy page (BuyProductAndroidPage) takes the portal purchase as a BuyProductModel.
            var webViewProduct = product as IWebViewProductPurchaseModel;
            // Only web-view products carry an asset id, so AssetId stays null for other kinds. A
            // null product still opens the page, with every field null and a one-element codename
            // list holding null.
            await navigationService.NavigationPages.NavigateToAsync("BuyProduct", new BuyProductModel
            {
                Title = product?.ProductName,
                PageKey = product?.PageKey,
                AssetId = webViewProduct?.AssetId,
                AssetCodename = product?.AssetCodename,
                ProductCodenames = new List<string> { product?.ProductCodename },
                ProductName = product?.ProductName,
                PromoCode = product?.PromoCodeInfo?.PromoCode,
                PromoCodeDetails = product?.PromoCodeInfo?.PromoCodeDetails,
            });
        }

        public override async Task<bool> HandleFreePromoCodeUseAsync(string promoCode, string productCodename, string productName, string assetCodename)
        {
            // The FreePromoCodeUsed message goes out after the redeem call returns, whatever that
            // call returned. The result is then handed back to the caller.
            var used = await promoCodesService.UseFreePromoCodeAsync(promoCode, productCodename, productName, assetCodename);
            MessagingCenter.Send<IPurchaseCommandHandler>(this, "FreePromoCodeUsed");
            return used;
        }
    }
}
