/*
 * Result of a movie right check: an access level, the enabling transactions and products as
 * sequences, and the optional id of the content that enabled access.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckMovieRightResult : ServiceResultBase
    {
        public MovieAccessLevel AccessLevel { get; set; }

        public IEnumerable<EnablingTransactionResult> Transactions { get; set; }

        public IEnumerable<ProductResult> Products { get; set; }

        public int? EnablingContentId { get; set; }
    }
}
