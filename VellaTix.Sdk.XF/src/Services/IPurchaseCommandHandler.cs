using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Runs a product purchase on the platform (store billing or the portal) and the use of a
    /// free promo code; it is also the sender of the "FreePromoCodeUsed" message.
    /// </summary>
    public interface IPurchaseCommandHandler
    {
        Task HandlePurchaseCommandAsync(IProductPurchaseModel product);

        Task<bool> HandleFreePromoCodeUseAsync(string promoCode, string productCodename, string productName, string assetCodename);
    }
}
