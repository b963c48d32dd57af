using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    /// <summary>
    /// Android's purchase handler: a guest is sent to log in; a store product is bought through
    /// Google Play billing (the billing service reports the outcome); a portal product opens the
    /// buy page in a web view. A free promo code is redeemed and announced ("FreePromoCodeUsed").
    /// </summary>
    public class PurchaseCommandDroidHandler : BasePurchaseCommandHandler
    {
        private readonly IInAppBillingService inAppBillingService;
        private readonly INavigationService navigationService;
        private readonly IUserManager userManager;
        private readonly IPromoCodesService promoCodesService;

        public PurchaseCommandDroidHandler(IInAppBillingService inAppBillingService, INavigationService navigationService, IUserManager userManager, IPromoCodesService promoCodesService)
        {
            this.inAppBillingService = inAppBillingService;
            this.navigationService = navigationService;
            this.userManager = userManager;
            this.promoCodesService = promoCodesService;
        }

        public override async Task HandlePurchaseCommandAsync(IProductPurchaseModel product)
        {
            if (!userManager.IsLoggedIn)
            {
                await navigationService.NavigationPages.NavigateToAsync("Login");
                return;
            }

            switch (product)
            {
                case IInAppProductPurchaseModel inAppProduct:
                    NotifyPaymentStarted();
                    await inAppBillingService.PurchaseAsync(inAppProduct);
                    break;
                case IWebViewProductPurchaseModel webViewProduct:
                    await navigationService.NavigationPages.NavigateToAsync("BuyProduct", new BuyProductModel
                    {
                        Title = webViewProduct.ProductName,
                        PageKey = webViewProduct.PageKey,
                        AssetId = webViewProduct.AssetId,
                        AssetCodename = webViewProduct.AssetCodename,
                        ProductCodenames = new List<string> { webViewProduct.ProductCodename },
                        ProductName = webViewProduct.ProductName,
                        PromoCode = webViewProduct.PromoCodeInfo?.PromoCode,
                        PromoCodeDetails = webViewProduct.PromoCodeInfo?.PromoCodeDetails,
                    });
                    break;
            }
        }

        public override async Task<bool> HandleFreePromoCodeUseAsync(string promoCode, string productCodename, string productName, string assetCodename)
        {
            var used = await promoCodesService.UseFreePromoCodeAsync(promoCode, productCodename, productName, assetCodename);
            if (used)
            {
                MessagingCenter.Send<IPurchaseCommandHandler>(this, "FreePromoCodeUsed");
            }

            return used;
        }
    }
}
