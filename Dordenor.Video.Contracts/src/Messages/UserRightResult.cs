using System;
using System.Collections.Generic;
using Dordenor.Common.Contracts;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result for requesting user rights
    /// </summary>
    public class UserRightResult
    {
        /// <summary>
        /// Transaction ID
        /// </summary>
        public int TransactionId { get; set; }
        /// <summary>
        /// Id of the transaction item that grants this right.
        /// </summary>
        public int TransactionItemId { get; set; }

        /// <summary>
        /// Main Transaction item ID
        /// </summary>
        public int? MainTransactionItemId { get; set; }

        /// <summary>
        /// Product ID
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// Product codename
        /// </summary>
        public string ProductCodename { get; set; }

        /// <summary>
        /// Product type
        /// </summary>
        public ProductType ProductType { get; set; }

        /// <summary>
        /// Start of validity period
        /// </summary>
        public DateTimeOffset DateFrom { get; set; }

        /// <summary>
        /// End of validity period
        /// </summary>
        public DateTimeOffset DateTo { get; set; }

        /// <summary>
        /// Content ID, if user has access only to one content
        /// </summary>
        public int? ContentId { get; set; }
        
        /// <summary>
        /// Content codename if there is one content product
        /// </summary>
        public string ContentCodename { get; set; }

        /// <summary>
        /// For how many playbacks does the user have the rights
        /// </summary>
        public int ContentLimit { get; set; }

        /// <summary>
        /// How many playbacks has the user used
        /// </summary>
        public int ContentUsage { get; set; }

        /// <summary>
        /// Product attributes specific to the user
        /// </summary>
        public Dictionary<string, object> ProductAttributes { get; set; }

        /// <summary>
        /// Whether the product is an adult product.
        /// </summary>
        public bool IsAdultProduct { get; set; }

        /// <summary>
        /// Whether the product renews.
        /// </summary>
        public bool IsProductRenewable { get; set; }
        /// <summary>
        /// Id of the payment order; null when there is none.
        /// </summary>
        public int? PaymentOrderId { get; set; }
        /// <summary>
        /// Whether the user may cancel the payment order.
        /// </summary>
        public bool CanCancelPaymentOrder { get; set; }

        /// <summary>
        /// First date when the subscription renewal is being attempted from the user account
        /// </summary>
        public DateTimeOffset? RenewalFirstPaymentDate { get; set; }

        /// <summary>
        /// Next date when the subscription renewal is going to be attempted from the user account
        /// </summary>
        public DateTimeOffset? RenewalNextPaymentDate { get; set; }

        /// <summary>
        /// Date and time when the product becomes available - will stay null if no such information is available
        /// </summary>
        public DateTimeOffset? StartDateOfAvailability { get; set; }

        /// <summary>
        /// Date and time when the product becomes unavailable - will stay null if no such information is available
        /// </summary>
        public DateTimeOffset? EndDateOfAvailability { get; set; }
    }
}
