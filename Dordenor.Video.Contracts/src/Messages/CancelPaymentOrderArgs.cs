/*
 * Request for cancelling a payment order by id, carrying the user token and a credential.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class CancelPaymentOrderArgs : IUserArgs
    {
        public string Token { get; set; }

        public int PaymentOrderId { get; set; }

        public string Credential { get; set; }
    }
}
