/*
 * Request arguments giving platform and payment method codenames together with a decimal amount.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class GetSmsInfoArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public string PaymentMethodCodename { get; set; }
        public decimal Amount { get; set; }
    }
}
