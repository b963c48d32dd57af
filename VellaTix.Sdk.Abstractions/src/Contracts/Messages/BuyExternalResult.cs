/*
 * Reports an external purchase: its external id, a transaction id that may be null, the amount and
 * the transaction state.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BuyExternalResult : ServiceResultBase
    {
        public string ExternalId { get; set; }

        public int? TransactionId { get; set; }

        public decimal TransactionAmount { get; set; }

        public TransactionState TransactionState { get; set; }
    }
}
