/*
 * Names the payment order to cancel by its id, along with the user token and a credential.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CancelPaymentOrderArgs : IUserArgs
    {
        public string Token { get; set; }

        public int PaymentOrderId { get; set; }

        /// <summary>
        /// (change-theme) A unique ID that used by the Platform to check the right for the Payment-Order
        /// </summary>
        public string Credential { get; set; }
    }
}
