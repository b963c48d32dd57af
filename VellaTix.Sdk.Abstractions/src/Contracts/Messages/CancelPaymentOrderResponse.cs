/*
 * Result of cancelling a payment order; it adds nothing to ServiceResponse.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CancelPaymentOrderResponse : ServiceResponse
    {
    }
}
