using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The texts shown with a product on the buy button, the product page and the in-app product
    /// list: its lowest price, how long access lasts, the renewal period and the try-and-buy note.
    /// </summary>
    public class ProductBuyDescriptionService : IProductBuyDescriptionService
    {
        private readonly IStringsService stringsService;
        private readonly ICurrencyFormatter currencyFormatter;

        public ProductBuyDescriptionService(IStringsService stringsService, ICurrencyFormatter currencyFormatter)
        {
            this.stringsService = stringsService;
            this.currencyFormatter = currencyFormatter;
        }

        public string GetTVODPaymentDescription(ProductResult product) =>
            product == null ? string.Empty : stringsService.Format("sdk.tvodPaymentDescription", new { duration = GetDurationLabel(product) });

        public string GetTryAndBuyInfoLabelDescription(ProductResult product) =>
            product?.HasTryAndBuy == true ? stringsService.Format("sdk.tryAndBuyInfoLabel") : string.Empty;

        public string GetPriceLabel(IProductPurchaseModel productPurchaseModel) =>
            productPurchaseModel?.Price == null ? string.Empty : currencyFormatter.Format(productPurchaseModel.Price.GrossValue, productPurchaseModel.Price.Currency);

        /// <summary>
        /// The lowest gross price of the product's payment methods.
        /// </summary>
        public string GetPriceLabel(ProductResult product)
        {
            var price = product?.Prices?.OrderBy(p => p.GrossValue).FirstOrDefault();
            return price == null ? string.Empty : currencyFormatter.Format(price.GrossValue, price.Currency);
        }

        /// <summary>
        /// Access time in whole days, or in hours under a day; nothing for a product with no
        /// duration.
        /// </summary>
        public string GetDurationLabel(ProductResult product)
        {
            if (product == null || product.DurationMinutes <= 0)
            {
                return string.Empty;
            }

            var duration = TimeSpan.FromMinutes(product.DurationMinutes);
            return duration.TotalDays >= 1
                ? stringsService.Format("sdk.durationDays", new { count = (int)duration.TotalDays })
                : stringsService.Format("sdk.durationHours", new { count = (int)Math.Ceiling(duration.TotalHours) });
        }

        public string FormatRenewablePeriod(RenewalPeriod? period, int count)
        {
            count = Math.Max(count, 1);
            return period switch
            {
                RenewalPeriod.Week => stringsService.Format("sdk.renewalPeriodWeeks", new { count }),
                RenewalPeriod.Month => stringsService.Format("sdk.renewalPeriodMonths", new { count }),
                // A product renewed after its own duration (None, Specific) states that duration in months.
                _ => stringsService.Format("sdk.renewalPeriodMonths", new { count }),
            };
        }
    }
}
