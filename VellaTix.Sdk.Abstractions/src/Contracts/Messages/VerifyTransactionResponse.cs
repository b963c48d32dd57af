using Newtonsoft.Json.Linq;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Result of transactin verification
    /// </summary>
    public class VerifyTransactionResponse : ServiceResponse
    {
        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        /// <value>
        /// The transaction identifier.
        /// </value>
        public string TransactionId { get; set; }

        /// <summary>
        /// The expiration date of the transaction
        /// </summary>
        public string ExpirationDate { get; set; }
    }
}
