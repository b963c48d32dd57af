// Purchases through the app's own services against the server stand-in: the price list, the
// purchase each product gets, a promo code redeemed once, and Google Play billing, which answers
// unpaid unless a test adds a purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Belberel.Sdk.Portable.Services.Implementations;
using Plugin.InAppBilling;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.Purchases
{
    [Collection("Billing")]
    public class PurchasesTests
    {
        static PortableStack Stack(bool inApp = true, bool web = false) => new PortableStack(register: b =>
        {
            var configuration = new TalladexSdkConfiguration { IsInAppPurchasesEnabled = inApp, IsWebPurchasesEnabled = web };
            b.RegisterInstance(Fake<IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>> { ["get_Configuration"] = _ => configuration }));
            b.RegisterInstance(Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_IsLoggedIn"] = _ => true }));
            b.RegisterType<BelberelTransactionApiService>().As<IBelberelTransactionApiService>();
            b.RegisterType<UserTransactionsService>().As<IUserTransactionsService>();
            b.RegisterType<PromoCodesApiService>().As<IPromoCodesApiService>();
            b.RegisterType<PromoCodesService>().As<IPromoCodesService>();
            b.RegisterType<InAppBillingService>().As<IInAppBillingService>();
        });

        [Fact]
        public async Task ThePriceListShowsTheOperatorsProducts()
        {
            using var stack = Stack();

            var products = (await stack.Resolve<IUserTransactionsService>().GetPriceListProductsAsync("price-list-products")).ToList();

            Assert.Equal(new[] { "Premium", "City Lights 2 (48 h)" }, products.Select(p => p.Name));
            Assert.Equal(9.99m, products[0].Prices.Single().GrossValue);
        }

        [Theory]
        [InlineData(true, false, typeof(IInAppProductPurchaseModel))]
        [InlineData(false, true, typeof(IWebViewProductPurchaseModel))]
        [InlineData(false, false, typeof(IProductPurchaseModel))]
        public async Task AProductIsBoughtInTheStoreOnThePortalOrOutsideTheApp(bool inApp, bool web, Type expected)
        {
            using var stack = Stack(inApp, web);
            var transactions = stack.Resolve<IUserTransactionsService>();
            var premium = (await transactions.GetPriceListProductsAsync("price-list-products")).First();

            var purchase = transactions.GetProductPurchase(premium, "midnight-train");

            Assert.IsAssignableFrom(expected, purchase);
            Assert.Equal(inApp || web, purchase is IInAppProductPurchaseModel || purchase is IWebViewProductPurchaseModel);
            Assert.Equal(inApp ? "premium" : null, (purchase as IInAppProductPurchaseModel)?.ExternalProductId);
        }

        [Fact]
        public async Task AFreePromoCodeIsRedeemedOnceAndRefusedTheSecondTime()
        {
            using var stack = Stack();
            stack.LogIn();
            var promoCodes = stack.Resolve<IPromoCodesService>();

            var details = await promoCodes.GetPromoCodeDetailsAsync("FREEMONTH");
            Assert.True(details.PromoCodeDetails.IsValid);
            Assert.Equal(PromoCodeDiscountType.Free, details.PromoCodeDetails.Type);
            Assert.Equal("", promoCodes.GetPromoCodeValidationMessage(details));
            Assert.Equal("premium", details.Products.Single().Codename);
            Assert.True(await promoCodes.UseFreePromoCodeAsync("FREEMONTH", "premium", "Premium"));
            Assert.True((await stack.Resolve<IBelberelTransactionApiService>().CheckContentRightsAsync(new CheckContentRightsArgs { ContentCodename = "midnight-train" })).ApiResponse.CanPlay);

            var again = await promoCodes.GetPromoCodeDetailsAsync("FREEMONTH");
            Assert.False(again.Result.Success);
            Assert.Equal("This code has already been used.", promoCodes.GetPromoCodeValidationMessage(again));
            Assert.False(await promoCodes.UseFreePromoCodeAsync("FREEMONTH", "premium", "Premium"));
        }

        [Theory]
        [InlineData("NOSUCHCODE", "premium", "This code is not valid.")]
        [InlineData("WELCOME48", "premium", "This code is not valid for this product.")]
        public async Task APromoCodeIsRefusedWhenUnknownOrForAnotherProduct(string code, string product, string message)
        {
            using var stack = Stack();
            stack.LogIn();
            var promoCodes = stack.Resolve<IPromoCodesService>();

            Assert.False(await promoCodes.UseFreePromoCodeAsync(code, product, "Premium"));
            Assert.Contains(message, stack.Alerts);
        }

        [Fact]
        public async Task AStorePurchaseIsNotPaidForByTheServer()
        {
            using var stack = Stack();
            stack.LogIn();
            CrossInAppBilling.AddTestPurchase(ItemType.Subscription, new InAppBillingPurchase { Id = "GPA.1", ProductId = "premium", PurchaseToken = "token-1", State = PurchaseState.Purchased, TransactionDateUtc = DateTime.UtcNow });
            try
            {
                Assert.False(await stack.Resolve<IInAppBillingService>().TryToRestoreSubscriptionsAsync());
                Assert.False((await stack.Resolve<IBelberelTransactionApiService>().CheckContentRightsAsync(new CheckContentRightsArgs { ContentCodename = "midnight-train" })).ApiResponse.CanPlay);
            }
            finally
            {
                CrossInAppBilling.ClearTestPurchases();
            }
        }
    }
}
