using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Moves a transaction, named by its id or its external id, to a new state.
    /// </summary>
    public class UpdateTransactionArgs
    {
        public int? TransactionId { get; set; }
        public string ExternalTransactionId { get; set; }
        public TransactionState TransactionState { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class UpdateTransactionResult : ServiceResultBase
    {
    }
}
