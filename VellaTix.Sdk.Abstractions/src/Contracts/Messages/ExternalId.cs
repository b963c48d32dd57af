/*
 * Pairs an external identifier with the codename of its payment method.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ExternalId
    {
        public string PaymentMethodCodename { get; set; }
        public string ExternalIdentifier { get; set; }
    }
}
