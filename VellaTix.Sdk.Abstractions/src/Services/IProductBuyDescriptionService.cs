/*
 * Builds purchase display strings. These cover TVOD payment and try-and-buy descriptions, price
 * labels from a product or a purchase model, a duration label, and renewal text from a nullable
 * period and a count.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IProductBuyDescriptionService
    {
        string GetTVODPaymentDescription(ProductResult product);

        string GetTryAndBuyInfoLabelDescription(ProductResult product);

        string GetPriceLabel(IProductPurchaseModel productPurchaseModel);

        string GetPriceLabel(ProductResult product);

        string GetDurationLabel(ProductResult product);

        string FormatRenewablePeriod(RenewalPeriod? period, int count);
    }
}
