using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Second step for payments made outside the platform: the pending transaction and the
    /// external payment id that GetPendingTransactionsForExternalPayments listed for it.
    /// </summary>
    public class UpdateTransactionStatusByExternalPaymentArgs : IUserArgs
    {
        public string Token { get; set; }
        public int TransactionId { get; set; }
        public string ExternalPaymentId { get; set; }
    }

    /// <summary>
    /// The transaction's state after the update.
    /// </summary>
    public class UpdateTransactionStatusByExternalPaymentResult : ServiceResultBase
    {
        public TransactionState TransactionState { get; set; }
    }
}
