/*
 * Handles a buy request on Android. A product with a non-blank promo code of the Free type and at
 * least one product codename is redeemed through the promo code service and announced over
 * MessagingCenter. Any other product opens the "BuyProduct" page. HandleBuyCommandAsync runs
 * HandlePromoCodeUseAsync first and navigates only when it returns false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    public class BuyCommandDroidHandler : BuyCommandHandler
    {
        protected readonly IAlertService alertService;
        protected readonly AppSettings appSettings;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> appConfigurationContainer;
        protected readonly IInAppBillingService inAppBillingService;
        protected readonly INavigationService navigationService;
        protected readonly IStringsService stringsService;
        protected readonly IUserManager userManager;
        protected readonly IPromoCodesService promoCodesService;

        public BuyCommandDroidHandler(IAlertService alertService, AppSettings appSettings, IInAppBillingService inAppBillingService, IConfigurationContainer<TalladexSdkConfiguration> appConfigurationContainer, INavigationService navigationService, IStringsService stringsService, IUserManager userManager, IPromoCodesService promoCodesService) {
            this.alertService = alertService;
            this.appSettings = appSettings;
            this.inAppBillingService = inAppBillingService;
            this.appConfigurationContainer = appConfigurationContainer;
            this.navigationService = navigationService;
            this.stringsService = stringsService;
            this.userManager = userManager;
            this.promoCodesService = promoCodesService;
        }

        public override async Task HandleBuyCommandAsync(BuyProductModel product) {
            var promoResult = await HandlePromoCodeUseAsync(product);
            
            // True means the free-code path already dealt with the product, so the purchase page
            // is skipped.
            if (promoResult) return;

            await navigationService.NavigationPages.NavigateToAsync("BuyProduct", product);
        }

        protected override async Task<bool> HandlePromoCodeUseAsync(BuyProductModel product)
        {
            // All three checks must pass. A null PromoCodeDetails fails through ?., and a null or
            // empty codename list yields null or false rather than true, so such products fall
            // through to navigation.
            if (!string.IsNullOrWhiteSpace(product.PromoCode) && product.PromoCodeDetails?.Type == VellaTix.Sdk.Abstractions.Contracts.Messages.PromoCodeDiscountType.Free && product.ProductCodenames?.Any() == true)
            {
                // Only the first codename is sent. The outcome is stored on the product so that
                // message subscribers can read it.
                product.HasObtainedFreeProduct = await promoCodesService.UseFreePromoCodeAsync(
                    product.PromoCode,
                    product.ProductCodenames.FirstOrDefault(),
                    product.ProductName,
                    product.AssetCodename
                );

                // This is sent whether or not redemption succeeded, so receivers must check
                // HasObtainedFreeProduct.
                MessagingCenter.Send(this, "FreePromoCodeUsed", product);

                // True is returned even when redemption failed, so a free code never leads to the
                // purchase page.
                return true;
            }

            return false;
        }
    }

}
