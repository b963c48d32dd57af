/*
 * Runs store purchases through the Plugin.InAppBilling shared instance and confirms them with the
 * backend. PurchaseAsync connects and buys, and only for a Purchased result it calls VerifyAsync.
 * VerifyAsync sends the store's product id, purchase token and order id to the transaction API and
 * turns the response handler's success callback into true. The other public methods read the
 * store's purchases or product details. Each method opens its own connection and closes it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.Portable.Infrastructure.InAppBilling
{
    /// <summary>
    /// Store purchases (Google Play billing): buys the product's store item, has the backend verify
    /// the purchase, and tells the pages through MessagingCenter ("PaymentConfirmed",
    /// "PaymentFailed", then "PaymentFinished").
    /// </summary>
    public class InAppBillingService : IInAppBillingService
    {
        /// <summary>
        /// The payment method codename sent in every verification request.
        /// </summary>
        private const string PaymentMethodCodename = "GoogleInAppPaymentService";

        private readonly IBelberelTransactionApiService transactionApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITokenManager tokenManager;
        private readonly IDevicePlatform devicePlatform;

        public InAppBillingService(
            IBelberelTransactionApiService transactionApiService,
            IResponseHandler responseHandler,
            ITokenManager tokenManager,
            IDevicePlatform devicePlatform)
        {
            this.transactionApiService = transactionApiService;
            this.responseHandler = responseHandler;
            this.tokenManager = tokenManager;
            this.devicePlatform = devicePlatform;
        }

        /// <summary>
        /// Read on each use, so all methods here work on the plugin's single current instance.
        /// </summary>
        private static IInAppBilling Billing => CrossInAppBilling.Current;

        public async Task PurchaseAsync(IInAppProductPurchaseModel productPurchaseModel)
        {
            // Renewable products are bought as subscriptions and all others as one-time in-app
            // items; WasItemPurchased picks the type the same way.
            var itemType = productPurchaseModel.IsRenewable ? ItemType.Subscription : ItemType.InAppPurchase;
            try
            {
                await Billing.ConnectAsync();
                var purchase = await Billing.PurchaseAsync(productPurchaseModel.ExternalProductId, itemType);

                // The && short-circuits, so VerifyAsync runs only for a Purchased state, while the
                // store connection is still open. A null purchase, any other state, or a purchase
                // the backend rejects all lead to PaymentFailed.
                if (purchase?.State == PurchaseState.Purchased && await VerifyAsync(purchase))
                {
                    MessagingCenter.Send<IInAppBillingService, IInAppProductPurchaseModel>(this, "PaymentConfirmed", productPurchaseModel);
                }
                else
                {
                    // purchase?.State is null when the store returned no purchase, so the message
                    // model can receive null.
                    MessagingCenter.Send<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed", new PaymentMessageModel(purchase?.State));
                }
            }
            catch (InAppBillingPurchaseException e)
            {
                // Only the plugin's purchase exception is reported here, with its error value. Any
                // other exception leaves the method after the finally block runs.
                MessagingCenter.Send<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed", new PaymentMessageModel(e.PurchaseError));
            }
            finally
            {
                // Runs on every path, so PaymentFinished always follows PaymentConfirmed or
                // PaymentFailed. It also fires when an uncaught exception is on its way out.
                await Billing.DisconnectAsync();
                MessagingCenter.Send<IInAppBillingService>(this, "PaymentFinished");
            }
        }

        /// <summary>
        /// Checks only the store's records, not the backend, and a Restored purchase counts as
        /// paid.
        /// </summary>
        public async Task<bool> WasItemPurchased(IInAppProductPurchaseModel inAppProductPurchaseModel)
        {
            var itemType = inAppProductPurchaseModel.IsRenewable ? ItemType.Subscription : ItemType.InAppPurchase;
            var purchases = await GetPurchasesAsync(itemType);
            return purchases.Any(p => p.ProductId == inAppProductPurchaseModel.ExternalProductId && IsPaid(p));
        }

        public async Task<List<InAppBillingProduct>> GetProductsDetailsAsync(ItemType type, string[] productIds)
        {
            await Billing.ConnectAsync();
            try
            {
                // A null product list becomes an empty list, so callers never get null.
                return (await Billing.GetProductInfoAsync(type, productIds))?.ToList() ?? new List<InAppBillingProduct>();
            }
            finally
            {
                await Billing.DisconnectAsync();
            }
        }

        /// <summary>
        /// Sends the store's paid subscriptions to the backend again; true when it accepted one.
        /// </summary>
        public async Task<bool> TryToRestoreSubscriptionsAsync()
        {
            var restored = false;
            // Every paid subscription is verified. |= evaluates its right side each time, so later
            // purchases are still sent after one succeeds. With no paid subscriptions the result
            // stays false.
            foreach (var purchase in (await GetPurchasesAsync(ItemType.Subscription)).Where(IsPaid))
            {
                restored |= await VerifyAsync(purchase);
            }

            return restored;
        }

        public async Task<InAppBillingPurchase> GetCurrentSubscriptionAsync()
        {
            // Picks the paid subscription with the latest TransactionDateUtc, or null when none is
            // paid.
            return (await GetPurchasesAsync(ItemType.Subscription))
                .Where(IsPaid)
                .OrderByDescending(p => p.TransactionDateUtc)
                .FirstOrDefault();
        }

        private static bool IsPaid(InAppBillingPurchase purchase)
        {
            return purchase.State == PurchaseState.Purchased || purchase.State == PurchaseState.Restored;
        }

        /// <summary>
        /// Opens and closes its own connection, so callers need no connection of their own. A null
        /// store answer becomes an empty sequence.
        /// </summary>
        private static async Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            await Billing.ConnectAsync();
            try
            {
                return (await Billing.GetPurchasesAsync(itemType)) ?? Enumerable.Empty<InAppBillingPurchase>();
            }
            finally
            {
                await Billing.DisconnectAsync();
            }
        }

        private async Task<bool> VerifyAsync(InAppBillingPurchase purchase)
        {
            // Combines the user token and the platform codename with three purchase fields,
            // sending the store's purchase Id as orderId.
            var response = await transactionApiService.VerifyTransactionAsync(new VerifyTransactionArgs
            {
                UserToken = tokenManager.Token,
                PlatformCodename = devicePlatform.PlatformCodename,
                PaymentMethodCodename = PaymentMethodCodename,
                Parameters = new Dictionary<string, string>
                {
                    ["productId"] = purchase.ProductId,
                    ["purchaseToken"] = purchase.PurchaseToken,
                    ["orderId"] = purchase.Id
                }
            });

            var verified = false;
            // verified turns true only in the success callback. The failure callback does nothing,
            // so any other outcome returns false.
            await responseHandler.HandleAsync(response, () => verified = true, () => { });
            return verified;
        }
    }
}
