/*
 * Service response listing recent pending transactions, each a flat record with the transaction ID
 * and creation time plus the product's ID, name, codename and type.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetRecentPendingTransactionsResponse : ServiceResponse
    {
        public List<RecentPendingTransaction> RecentPendingTransactions { get; set; }
    }

    public class RecentPendingTransaction
    {
        public int TransactionId { get; set; }
        public DateTimeOffset TransactionCreateDate { get; set; }
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductCodename { get; set; }
        public ProductType ProductType { get; set; }
        /// <summary>
        /// Nullable, so a pending transaction record may have no content ID.
        /// </summary>
        public int? ContentId { get; set; }
    }
}
