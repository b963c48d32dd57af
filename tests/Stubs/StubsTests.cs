// Tests of the stand-ins' plain work that the jobs rest on: the cache's missing-key contract
// (029's AkavacheCacheProvider.LoadAsync maps exactly KeyNotFoundException to "not cached") and
// billing answering unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache.Sqlite3;
using Plugin.InAppBilling;
using Xunit;

namespace Tests.Stubs
{
    public class StubsTests
    {
        public class CachedItem
        {
            public string Title { get; set; }
        }

        [Fact]
        public async Task Cache_ReadsBackStoredValues_AndSignalsMissingOrExpiredKeys()
        {
            var cache = new SQLitePersistentBlobCache("cache");
            await cache.InsertObject("Module.A.Key.1.Type.", new CachedItem { Title = "one" }, DateTimeOffset.Now.AddMinutes(5));
            await cache.InsertObject("Module.A.Key.2.Type.", new CachedItem { Title = "old" }, DateTimeOffset.Now.AddSeconds(-1));

            Assert.Equal("one", (await cache.GetObject<CachedItem>("Module.A.Key.1.Type.")).Title);
            await Assert.ThrowsAsync<KeyNotFoundException>(async () => await cache.GetObject<CachedItem>("Module.A.Key.9.Type."));
            await Assert.ThrowsAsync<KeyNotFoundException>(async () => await cache.GetObject<CachedItem>("Module.A.Key.2.Type."));

            var found = await Akavache.BulkOperationsMixin.GetObjects<CachedItem>(cache, new[] { "Module.A.Key.1.Type.", "Module.A.Key.9.Type." });
            Assert.Equal(new[] { "Module.A.Key.1.Type." }, found.Keys.ToArray());

            await cache.InvalidateObject<CachedItem>("Module.A.Key.1.Type.");
            await Assert.ThrowsAsync<KeyNotFoundException>(async () => await cache.GetObject<CachedItem>("Module.A.Key.1.Type."));
        }

        [Fact]
        public async Task Billing_AnswersUnpaid()
        {
            var billing = CrossInAppBilling.Current;
            Assert.True(await billing.ConnectAsync());

            var error = await Assert.ThrowsAsync<InAppBillingPurchaseException>(() => billing.PurchaseAsync("premium", ItemType.Subscription));
            Assert.Equal(PurchaseError.BillingUnavailable, error.PurchaseError);
            Assert.Empty(await billing.GetPurchasesAsync(ItemType.Subscription));
            Assert.Empty(await billing.GetPurchasesAsync(ItemType.InAppPurchase));
            Assert.Empty(await billing.GetProductInfoAsync(ItemType.Subscription, "premium"));
        }
    }
}
