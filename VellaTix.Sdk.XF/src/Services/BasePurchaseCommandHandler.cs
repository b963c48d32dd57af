using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// The base of a platform's purchase handler: it runs the purchase and tells the pages that
    /// sell ("PaymentStarted", "PaymentCancelled") so they can show and hide their busy state.
    /// </summary>
    public abstract class BasePurchaseCommandHandler : IPurchaseCommandHandler
    {
        public abstract Task HandlePurchaseCommandAsync(IProductPurchaseModel product);

        public abstract Task<bool> HandleFreePromoCodeUseAsync(string promoCode, string productCodename, string productName, string assetCodename);

        protected void NotifyPaymentStarted() => MessagingCenter.Send(this, "PaymentStarted");

        protected void NotifyPaymentCancelled() => MessagingCenter.Send(this, "PaymentCancelled");
    }
}
