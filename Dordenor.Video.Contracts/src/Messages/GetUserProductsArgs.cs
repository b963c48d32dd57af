using System;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting all user's products
    /// </summary>
    public class GetUserProductsArgs : IPlatformArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string TokenValue { get; set; }

        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// When true, transactions that are not active are also returned.
        /// </summary>
        public bool IncludeNotActiveTransactions { get; set; }

        /// <summary>
        /// Return user transactions since date
        /// </summary>
        public DateTimeOffset? From { get; set; }

        /// <summary>
        /// Additional flags
        /// </summary>
        public MovieFlags MovieFlags { get; set; }

        /// <summary>
        /// Flags selecting which additional product data is loaded.
        /// </summary>
        public ProductFlags ProductFlags { get; set; }
        /// <summary>
        /// Product types to include.
        /// </summary>
        public ProductType[] ProductTypes { get; set; }

        /// <summary>
        /// When true, transactions the user has hidden are left out.
        /// </summary>
        public bool ExcludeHiddenTransactions { get; set; }

        /// <summary>
        /// Get transaction with id that equals transactionId
        /// </summary>
        public int? TransactionId { get; set; }
    }
}
