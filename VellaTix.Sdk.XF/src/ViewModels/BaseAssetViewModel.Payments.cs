using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
    /// <summary>
    /// The outcome of a purchase started from the asset page's buy button (AssetProductPurchaseCommand
    /// disables the button and leaves it to this): a refused store payment shows its message on the page
    /// that started it, and the button is enabled again once the purchase ends unpaid.
    /// </summary>
    public abstract partial class BaseAssetViewModel
    {
        private void SubscribePaymentMessages()
        {
            MessagingCenter.Subscribe<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed", async (_, message) =>
            {
                if (paymentMessageHandler.CanHandlePaymentMessage(this))
                {
                    await paymentMessageHandler.HandleMessageAsync(message);
                }
            });
            MessagingCenter.Subscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled", _ => Model.IsBuyButtonEnabled = true);
        }

        private void UnsubscribePaymentMessages()
        {
            MessagingCenter.Unsubscribe<IInAppBillingService, PaymentMessageModel>(this, "PaymentFailed");
            MessagingCenter.Unsubscribe<BasePurchaseCommandHandler>(this, "PaymentCancelled");
        }
    }
}
