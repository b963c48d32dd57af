using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// Base of the platform buy handlers (BuyCommandDroidHandler on Android): BuyCommand hands the
    /// product to HandleBuyCommandAsync; a free promo code is redeemed first
    /// (HandlePromoCodeUseAsync, true when it replaced the purchase).
    /// </summary>
    public abstract class BuyCommandHandler : IBuyCommandHandler
    {
        public abstract Task HandleBuyCommandAsync(BuyProductModel product);

        protected abstract Task<bool> HandlePromoCodeUseAsync(BuyProductModel product);
    }
}
