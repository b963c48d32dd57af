/*
 * Wraps in-app billing in five async calls: buy a product, check whether one was bought, fetch
 * product details by item type and ids, try to restore subscriptions, and read the current
 * subscription.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using Plugin.InAppBilling;

namespace VellaTix.Sdk.Portable.Infrastructure.InAppBilling
{
    public interface IInAppBillingService
    {
        Task PurchaseAsync(IInAppProductPurchaseModel productPurchaseModel);

        Task<bool> WasItemPurchased(IInAppProductPurchaseModel inAppProductPurchaseModel);

        /// <summary>
        /// ItemType, InAppBillingProduct and InAppBillingPurchase come from Plugin.InAppBilling, so
        /// callers of this interface depend on that library's types.
        /// </summary>
        Task<List<InAppBillingProduct>> GetProductsDetailsAsync(ItemType type, string[] productIds);

        Task<bool> TryToRestoreSubscriptionsAsync();

        Task<InAppBillingPurchase> GetCurrentSubscriptionAsync();
    }
}
