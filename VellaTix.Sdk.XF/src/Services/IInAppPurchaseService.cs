/*
 * Declares an asynchronous way to buy an in-app product and a check of a purchase model's payment
 * service name.
 */
namespace VellaTix.Sdk.Portable.Services
{
    using System.Threading.Tasks;
    using Models;
    using Plugin.InAppBilling.Abstractions;

    public interface IInAppPurchaseService
    {
        Task MakePurchaseAsync(ItemType itemType, BuyProductModel buyProductModel);
        bool IsPaymentServiceNameValid(BuyProductModel buyProductModel);
    }
}
