/*
 * Checks a price's payment service name in general, for in-app payment or for web view payment. T
 * is contravariant.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPaymentServiceNameHandler<in T>
    {
        bool IsPaymentServiceNameValid(T price);
        bool IsInAppPaymentServiceNameValid(T price);
        bool IsWebViewPaymentServiceNameValid(T price);
    }
}
