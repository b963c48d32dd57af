using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// Runs a purchase started from the buy page on the platform (the store's billing).
    /// </summary>
    public interface IBuyCommandHandler
    {
        Task HandleBuyCommandAsync(BuyProductModel product);
    }
}
