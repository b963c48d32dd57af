/*
 * Describes one transaction item that grants access to a content: the transaction and item ids,
 * the product bought and its type, a nullable quality level, and a movie count limit with current
 * usage.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class EnablingTransactionResult
    {
        public int ContentId { get; set; }
        public int TransactionId { get; set; }
        public int TransactionItemId { get; set; }
        public string ProductCodename { get; set; }
        public string ProductName { get; set; }
        public string ProductDescription { get; set; }
        public bool ProductIsForSale { get;set; }
        public int? ForcedMovieId { get; set; }
        public ProductType ProductType { get; set; }
        /// <summary>
        /// Both date windows, DateFrom to DateTo and the availability start to end, have nullable
        /// ends, so any end can be absent.
        /// </summary>
        public DateTimeOffset? DateFrom { get; set; }
        public DateTimeOffset? DateTo { get; set; }
        public DateTimeOffset? StartDateOfAvailability { get; set; }
        public DateTimeOffset? EndDateOfAvailability { get; set; }
        public int MoviesLimit { get; set; }
        public int MoviesUsage { get; set; }
        public int? QualityLevelId { get; set; }
    }
}
