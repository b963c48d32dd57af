/*
 * Paged query of a user's transactions, and its result. The args carry the page, limit, sort field
 * and direction, an optional lower date bound, and a flag to leave out unconfirmed transactions.
 * The response returns pagination data and one record per transaction, giving the product, state,
 * validity window, amount and currency.
 */
using Dordenor.Common.Contracts;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class GetTransactionHistoryArgs : IUserArgs
    {
        public int Page { get; set; }
        public int Limit { get; set; }
        /// <summary>
        /// Nullable, so a request can leave the direction unset; null is distinct from false.
        /// </summary>
        public bool? Desc { get; set; }
        public TransactionHistoryOrder Sort { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// Null sets no lower date bound.
        /// </summary>
        public DateTimeOffset? From { get; set; }
        public bool ExcludeUnconfirmedTransactions { get; set; }
    }

    public class GetTransactionHistoryResponse : Dordenor.Common.ServiceResponse
    {
        public PaginationResult Pagination { get; set; }
        public IEnumerable<TransactionHistoryResult> Transactions { get; set; }
    }

    public class TransactionHistoryResult
    {
        public string ProductName { get; set; }
        public TransactionState TransactionState { get; set; }
        public DateTimeOffset? ValidFrom { get; set; }
        public DateTimeOffset? ValidTo { get; set; }
        public ProductType ProductType { get; set; }
        public bool IsPayPerView { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public DateTimeOffset CreateDate { get; set; }
    }
}
