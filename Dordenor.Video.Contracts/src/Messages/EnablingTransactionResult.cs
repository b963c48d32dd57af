/*
 * Describes a transaction item that enables access to content. It holds the ids linking content,
 * transaction and item, the product's details and type, two date windows, movie limit and usage
 * counts, and an optional quality level.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
    public class EnablingTransactionResult
    {
        /// <summary>
        /// ContentId, TransactionId and TransactionItemId are non-nullable ints, so unset values
        /// serialize as 0.
        /// </summary>
        public int ContentId { get; set; }

        public int TransactionId { get; set; }

        public int TransactionItemId { get; set; }

        public string ProductCodename { get; set; }
        
        public string ProductName { get; set; }
        
        public string ProductDescription { get; set; }

        /// <summary>
        /// Deprecated, use content.HasFlag(ContentFlags.Movies) &&
        ///               result.EnablingContentId (from CheckMovieRightResult) &&
        ///               result.ProductCodename (from CheckMovieRightResult)
        /// </summary>
        public int? ForcedMovieId { get; set; }

        public ProductType ProductType { get; set; }

        public bool ProductIsForSale { get; set; }

        public DateTimeOffset? DateFrom { get; set; }

        public DateTimeOffset? DateTo { get; set; }

        public DateTimeOffset? StartDateOfAvailability { get; set; }

        public DateTimeOffset? EndDateOfAvailability { get; set; }

        public int MoviesLimit { get; set; }

        public int MoviesUsage { get; set; }

        public int? QualityLevelId { get; set; }
    }
}
