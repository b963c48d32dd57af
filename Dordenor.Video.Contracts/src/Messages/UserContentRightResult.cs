using System;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result set with list of content for which user has rights
    /// </summary>
    public class UserContentRightResult
    {
        /// <summary>
        /// Content ID
        /// </summary>
        public int ContentId { get; set; }

        /// <summary>
        /// Content codename
        /// </summary>
        public string ContentCodename { get; set; }

        /// <summary>
        /// Start of validity period
        /// </summary>
        public DateTimeOffset DateFrom { get; set; }

        /// <summary>
        /// End of validity period
        /// </summary>
        public DateTimeOffset DateTo { get; set; }

        /// <summary>
        /// Type of content: movie, audiocording, userdefined
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Type of product: rent, subscription, purchase, or undefined
        /// </summary>
        public ProductType ProductType { get; set; }

        /// <summary>
        /// Transaction ID
        /// </summary>
        public int TransactionId { get; set; }
        /// <summary>
        /// Id of the transaction item that grants this content right.
        /// </summary>
        public int TransactionItemId { get; set; }

        /// <summary>
        /// Product ID
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// Product codename
        /// </summary>
        public string ProductCodename { get; set; }

        /// <summary>
        /// For how many playbacks does the user have the rights
        /// </summary>
        public int ContentLimit { get; set; }

        /// <summary>
        /// How many playbacks has the user used
        /// </summary>
        public int ContentUsage { get; set; }
        /// <summary>
        /// Whether the product that grants this content right renews.
        /// </summary>
        public bool IsProductRenewable { get; set; }
    }
}
