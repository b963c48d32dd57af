/*
 * Decides whether a price's payment service name fits the purchase mode enabled in configuration,
 * checking the in-app mode before the web mode. In in-app mode the name must match the store
 * service for the current device platform. In web mode it must be neither store name. Only
 * TilePrice and PriceResult are recognised; any other T yields false, and so does a configuration
 * with both modes off.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using Xamarin.Essentials;
using System.Linq;
using PriceResult = Dordenor.Video.Contracts.Messages.PriceResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PaymentServiceNameHandler<T> : IPaymentServiceNameHandler<T>
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;

        public PaymentServiceNameHandler(IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
        {
            this.configurationContainer = configurationContainer;
        }

        public bool IsPaymentServiceNameValid(T price)
        {
            var isServiceNameValid = false;
            // In-app takes precedence, so when both flags are on the web check is never made.
            if (configurationContainer.Configuration.IsInAppPurchasesEnabled)
            {
                isServiceNameValid = IsInAppPaymentServiceNameValid(price);
            }
            else if (configurationContainer.Configuration.IsWebPurchasesEnabled)
            {
                isServiceNameValid = IsWebViewPaymentServiceNameValid(price);
            }

            return isServiceNameValid;
        }

        public bool IsInAppPaymentServiceNameValid(T price)
        {
            // Every platform other than iOS expects the Google name; for example, on iOS a price
            // named GoogleInAppPaymentService is rejected.
            var serviceExpectedName = DeviceInfo.Platform == DevicePlatform.iOS ? "AppleInAppPaymentService" : "GoogleInAppPaymentService";
            return price switch
            {
                TilePrice tilePrice => tilePrice.PaymentMethodServiceName == serviceExpectedName,
                PriceResult priceResult => priceResult.PaymentMethodServiceName == serviceExpectedName,
                _ => false,
            };
        }

        public bool IsWebViewPaymentServiceNameValid(T price)
        {
            var serviceExpectedNames = new[] { "GoogleInAppPaymentService", "AppleInAppPaymentService" };

            // The inverse of the in-app check: any other name, including null, passes, while
            // either store name fails.
            return price switch
            {
                TilePrice tilePrice => !serviceExpectedNames.Contains(tilePrice.PaymentMethodServiceName),
                PriceResult priceResult => !serviceExpectedNames.Contains(priceResult.PaymentMethodServiceName),
                _ => false,
            };
        }
    }
}
