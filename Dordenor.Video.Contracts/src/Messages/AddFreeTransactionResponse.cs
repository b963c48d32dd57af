/*
 * Reply to adding a free transaction: the transaction id, if any, and its amount.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class AddFreeTransactionResponse : ServiceResultBase
    {
        public int? TransactionId { get; set; }
        public decimal TransactionAmount { get; set; }
    }
}
