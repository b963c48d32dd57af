// A store purchase through the app's own services against the server stand-in: Google Play billing,
// which answers unpaid unless a test adds a purchase, and the server, which confirms no payment; and
// a product page whose product neither the catalogue nor the user's products hold.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Belberel.Sdk.Portable.Services.Implementations;
using Plugin.InAppBilling;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.Purchases
{
    [Collection("Billing")]
    public class PurchasesTests
    {
        static PortableStack Stack() => new PortableStack(register: b =>
        {
            var configuration = new TalladexSdkConfiguration { IsInAppPurchasesEnabled = true };
            b.RegisterInstance(Fake<IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>> { ["get_Configuration"] = _ => configuration }));
            b.RegisterInstance(Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_IsLoggedIn"] = _ => true }));
            b.RegisterType<BelberelTransactionApiService>().As<IBelberelTransactionApiService>();
            b.RegisterType<UserTransactionsService>().As<IUserTransactionsService>();
            b.RegisterType<InAppBillingService>().As<IInAppBillingService>();
        });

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

        [Fact]
        public async Task AProductPageForAGuestOpensWhenTheCatalogueHasNotTheProduct()
        {
            // The catalogue answers no product, and the user products service has no list for a guest.
            var page = Tests.Account.AccountRulesTests.New<VellaTix.Sdk.XF.Controllers.ProductViewModel>();
            page.Model.ProductCodename = "premium";

            await (Task)typeof(VellaTix.Sdk.XF.Controllers.ProductViewModel).GetMethod("LoadUserProductInformationAsync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, null);

            Assert.Null(page.Model.ProductHeaderModel.Product);
            page.Dispose();
        }
    }
}
