/*
 * Reports a movie access level with the transactions and products behind it, plus a nullable
 * enabling content id.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckMovieRightResult : ServiceResultBase
    {
        public MovieAccessLevel AccessLevel { get; set; }
        public IEnumerable<EnablingTransactionResult> Transactions { get; set; }
        public IEnumerable<ProductResult> Products { get; set; }
        public int? EnablingContentId { get; set; }
    }
}
