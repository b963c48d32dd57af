/*
 * Runs the buy action on an asset page by checking a series of gates in order and then choosing
 * how to buy. The first gate is the geolocation rule for purchases, then login, then an optional
 * free promo code redemption. Only after those does it branch on the type of the first purchasable
 * product. Each gate either shows an alert or navigates away and returns, so a later step never
 * runs while an earlier one blocks. The asset's IsBuyButtonEnabled flag is shared with CanExecute,
 * so turning it off here also blocks re-entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class AssetProductPurchaseCommand : AsyncCommand<AssetPageModel>
    {
        private readonly IAlertService alertService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IPurchaseCommandHandler purchaseCommandHandler;
        private readonly INavigationService navigationService;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;

        public AssetProductPurchaseCommand(
            IAlertService alertService,
            IPurchaseCommandHandler purchaseCommandHandler,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            INavigationService navigationService,
            IStringsService stringsService,
            IUserManager userManager)
        {
            this.alertService = alertService;
            this.purchaseCommandHandler = purchaseCommandHandler;
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.stringsService = stringsService;
            this.userManager = userManager;
        }

        public override async Task ExecuteAsync(AssetPageModel asset)
        {
            // The products are copied into a list once so that the first-item lookup and the count
            // below use the same snapshot. The list is null when the asset has no products, and
            // the count then falls back to 0.
            var purchasableProducts = asset.PurchasableProducts?.ToList();

            // A null operations map means there is no restriction. When a map exists, a missing
            // "Purchase" entry counts as false, so a map like {"Play": true} blocks buying and
            // shows the geofencing alert.
            if (configurationContainer.Configuration.GeolocalizationOperations != null
                && !configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault("Purchase", false))
            {
                await alertService.DisplayAlertAsync(
                    stringsService.Format("sdk.geofencingTitle"),
                    stringsService.Format("sdk.geofencingText"),
                    stringsService.Format("sdk.ok"));
                return;
            }

            // A user who is not logged in is sent to the Login page and nothing is bought; the
            // geolocation check has already passed by this point.
            if (!userManager.IsLoggedIn)
            {
                await navigationService.NavigationPages.NavigateToAsync("Login");
                return;
            }

            // Free Promo Code purchase
            if (asset.PromoCodeDetails?.Type == Sdk.Abstractions.Contracts.Messages.PromoCodeDiscountType.Free
                && !string.IsNullOrWhiteSpace(asset.PromoCodeProductCodename))
            {
                // The button is disabled while the free promo call runs, and the finally block
                // turns it back on even if the call throws.
                asset.IsBuyButtonEnabled = false;

                bool success;
                try
                {
                    success = await purchaseCommandHandler.HandleFreePromoCodeUseAsync(
                        asset.PromoCode,
                        asset.PromoCodeProductCodename,
                        asset.PromoCodeProductName,
                        asset.CurrentCodename);
                }
                finally
                {
                    asset.IsBuyButtonEnabled = true;
                }

                // If redemption fails, the code falls through to the normal product flow below
                // instead of stopping.
                if (success)
                    return;
            }

            // With a null or empty list, purchasableProduct is null and the count is 0, so the
            // switch takes the default branch with a null product.
            var purchasableProduct = purchasableProducts?.FirstOrDefault();
            var purchasableProductsCount = purchasableProducts?.Count() ?? 0;

            switch (purchasableProduct)
            {
                // One in-app product is bought directly. Two or more open a list page, for example
                // 3 products go to PurchasableInAppProductsList. The button is re-enabled only
                // after that navigation, not after a direct purchase.
                case Sdk.Abstractions.Models.ProductPurchase.InApp.IInAppProductPurchaseModel _:
                {
                    if (purchasableProductsCount == 1)
                    {
                        asset.IsBuyButtonEnabled = false;

                        await purchaseCommandHandler.HandlePurchaseCommandAsync(purchasableProduct);
                    }
                    else if (purchasableProductsCount > 1)
                    {
                        asset.IsBuyButtonEnabled = false;

                        await navigationService.NavigationPages.NavigateToAsync(
                            "PurchasableInAppProductsList",
                            purchasableProducts);

                        asset.IsBuyButtonEnabled = true;
                    }
                }
                    break;
                // This is the same count rule as in-app, but the button state is left untouched.
                case Sdk.Abstractions.Models.ProductPurchase.WebView.IWebViewProductPurchaseModel _:
                {
                    if (purchasableProductsCount == 1)
                    {
                        await purchaseCommandHandler.HandlePurchaseCommandAsync(purchasableProduct);
                    }
                    else if (purchasableProductsCount > 1)
                    {
                        await navigationService.NavigationPages.NavigateToAsync(
                            "PurchasableWebViewProductsList",
                            purchasableProducts);
                    }
                }
                    break;
                // This branch handles any other product type, including a null product.
                default:
                    await purchaseCommandHandler.HandlePurchaseCommandAsync(purchasableProduct);
                    break;
            }
        }

        /// <summary>
        /// Enablement follows the same flag the purchase flow toggles, so the command is
        /// unavailable while a free promo call is in progress.
        /// </summary>
        public override bool CanExecute(AssetPageModel asset) => asset.IsBuyButtonEnabled;
    }
}
