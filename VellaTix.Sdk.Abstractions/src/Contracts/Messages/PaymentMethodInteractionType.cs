/*
 * How a payment method is carried out, numbered from Online 1 to External 4.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum PaymentMethodInteractionType
    {
        Online = 1,
        SMS,
        Free,
        External,
    }
}
