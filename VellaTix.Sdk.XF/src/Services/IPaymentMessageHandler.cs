/*
 * Decides whether it can handle payment messages for a given BaseController, and handles a
 * PaymentMessageModel asynchronously.
 */
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Controllers;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface IPaymentMessageHandler
    {
        bool CanHandlePaymentMessage(BaseController controller);
        Task HandleMessageAsync(PaymentMessageModel paymentMessageModel);
    }
}
