// Stand-in for Plugin.InAppBilling (CrossInAppBilling, IInAppBilling, the purchase types and
// enums; ItemType also under the old Abstractions namespace). Billing answers unpaid: the store
// here sells nothing, so a purchase fails with BillingUnavailable and no product is listed. The
// only purchases ever reported are those a test adds itself with AddTestPurchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum PurchaseState
    {
        Purchased,
        Canceled,
        Purchasing,
        Failed,
        Restored,
        Deferred,
        FreeTrial,
        PaymentPending,
    }

    public enum PurchaseError
    {
        UserCancelled,
        BillingUnavailable,
        AppStoreUnavailable,
        PaymentNotAllowed,
        ItemUnavailable,
        InvalidProduct,
        RestoreFailed,
        ServiceUnavailable,
        AlreadyOwned,
        DeveloperError,
        GeneralError,
        NotOwned,
        PaymentInvalid,
        ProductRequestFailed,
    }

    public enum ItemType
    {
        InAppPurchase,
        Subscription,
    }

    public class InAppBillingProduct
    {
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
        public string PurchaseToken { get; set; }
        public DateTime TransactionDateUtc { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base($"Purchase failed: {error}")
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);

        Task DisconnectAsync();

        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);

        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);

        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null);
    }

    public static class CrossInAppBilling
    {
        private static readonly UnpaidBilling current = new UnpaidBilling();

        public static IInAppBilling Current => current;

        /// <summary>For tests only: makes the store report <paramref name="purchase"/> as owned.</summary>
        public static void AddTestPurchase(ItemType itemType, InAppBillingPurchase purchase) => current.Add(itemType, purchase);

        /// <summary>For tests only: forgets the purchases added by tests.</summary>
        public static void ClearTestPurchases() => current.Clear();
    }

    internal sealed class UnpaidBilling : IInAppBilling
    {
        private readonly List<(ItemType Type, InAppBillingPurchase Purchase)> testPurchases = new List<(ItemType, InAppBillingPurchase)>();

        /// <summary>
        /// Answers true without reaching any store, whereas the plugin returns false when it cannot
        /// connect to the billing service.
        /// </summary>
        public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
            => Task.FromResult(Enumerable.Empty<InAppBillingProduct>());

        /// <summary>
        /// Unlike the plugin, which asks the store for owned items, this returns only what
        /// AddTestPurchase added for this item type, as a list copied under the lock so later test
        /// additions leave it unchanged.
        /// </summary>
        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (testPurchases)
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(
                    testPurchases.Where(p => p.Type == itemType).Select(p => p.Purchase).ToList());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
            => Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.BillingUnavailable));

        internal void Add(ItemType itemType, InAppBillingPurchase purchase)
        {
            lock (testPurchases)
                testPurchases.Add((itemType, purchase));
        }

        internal void Clear()
        {
            lock (testPurchases)
                testPurchases.Clear();
        }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    /// <summary>The item kind under the plugin's older namespace.</summary>
    public enum ItemType
    {
        InAppPurchase,
        Subscription,
    }
}
