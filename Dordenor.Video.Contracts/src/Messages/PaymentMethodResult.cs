/*
 * Describes a payment method: its id, name, codename, service name with a config string,
 * interaction type, visibility, display order and renewal type.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class PaymentMethodResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Codename { get; set; }
        public string ServiceName { get; set; }
        public string ServiceConfig { get; set; }
        public PaymentMethodInteractionType InteractionType { get; set; }
        public bool IsVisible { get; set; }
        public int OrderNumber { get; set; }
        public RenewalType RenewalType { get; set; }
    }
}
