using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Services;
using PriceResult = Dordenor.Video.Contracts.Messages.PriceResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The texts a product is sold with: its lowest price, how long its access lasts, how often a
    /// subscription renews, and the rental and try-and-buy notes.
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

        public string GetTVODPaymentDescription(ProductResult product)
            => stringsService.Format("sdk.productTvodDescription", new { duration = GetDurationLabel(product) });

        public string GetTryAndBuyInfoLabelDescription(ProductResult product)
            => product?.HasTryAndBuy == true ? stringsService.Format("sdk.productTryAndBuyDescription") : string.Empty;

        public string GetPriceLabel(IProductPurchaseModel productPurchaseModel) => Format(productPurchaseModel?.Price);

        public string GetPriceLabel(ProductResult product) => Format(product?.Prices?.OrderBy(p => p.GrossValue).FirstOrDefault());

        /// <summary>
        /// Whole days of access, or hours when it is shorter than two days; empty without a duration.
        /// </summary>
        public string GetDurationLabel(ProductResult product)
        {
            var duration = TimeSpan.FromMinutes(product?.DurationMinutes ?? 0);
            if (duration <= TimeSpan.Zero)
            {
                return string.Empty;
            }

            return duration.TotalHours < 48
                ? stringsService.Format("sdk.productDurationHours", new { hours = (int)Math.Ceiling(duration.TotalHours) })
                : stringsService.Format("sdk.productDurationDays", new { days = (int)Math.Ceiling(duration.TotalDays) });
        }

        public string FormatRenewablePeriod(RenewalPeriod? period, int count)
        {
            switch (period)
            {
                case RenewalPeriod.Month:
                    return stringsService.Format("sdk.renewalPeriodMonths", new { count = Math.Max(count, 1) });
                case RenewalPeriod.Week:
                    return stringsService.Format("sdk.renewalPeriodWeeks", new { count = Math.Max(count, 1) });
                default:
                    return count > 0 ? stringsService.Format("sdk.renewalPeriodMonths", new { count }) : string.Empty;
            }
        }

        private string Format(PriceResult price) => price == null ? string.Empty : currencyFormatter.Format(price.GrossValue, price.Currency);
    }
}
