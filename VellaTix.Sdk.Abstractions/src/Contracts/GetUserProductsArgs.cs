/*
 * Carries the parameters of a user-products query: an access token and platform codename, plus
 * optional filters on transactions, start time, movie and product flags, and product types.
 */
using System;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    public class GetUserProductsArgs : IPlatformArgs
    {
        public string TokenValue { get; set; }

        public string PlatformCodename { get; set; }

        public bool IncludeNotActiveTransactions { get; set; }

        public DateTimeOffset? From { get; set; }

        public MovieFlags MovieFlags { get; set; }

        public ProductFlags ProductFlags { get; set; }

        public ProductType[] ProductTypes { get; set; }

        public bool ExcludeHiddenTransactions { get; set; }

        /// <summary>
        /// Nullable, so no transaction id can be told apart from an id of 0.
        /// </summary>
        public int? TransactionId { get; set; }
    }
}
