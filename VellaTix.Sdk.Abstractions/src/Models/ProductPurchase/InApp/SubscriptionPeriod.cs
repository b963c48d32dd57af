/*
 * Subscription billing period: monthly, yearly or none.
 */
namespace VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp
{
    public enum SubscriptionPeriod
    {
        Monthly,
        Yearly,
        None
    }
}
