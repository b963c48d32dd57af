/*
 * Two result shapes for user rights. UserRightResult describes one right from a transaction item:
 * product, validity window, optional content, usage counters, product attributes, and renewal and
 * payment order details. UserContentRightResult is the per-content form, in which the content id
 * is always present.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Utils;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class UserRightResult
    {
        public int TransactionId { get; set; }
        public int TransactionItemId { get; set; }
        /// <summary>
        /// Nullable, unlike TransactionItemId, so a right may carry no main item id.
        /// </summary>
        public int? MainTransactionItemId { get; set; }

        public int ProductId { get; set; }
        public string ProductCodename { get; set; }
        public ProductType ProductType { get; set; }

        public DateTimeOffset DateFrom { get; set; }
        public DateTimeOffset DateTo { get; set; }

        /// <summary>
        /// Nullable here because a right need not name a content, whereas UserContentRightResult
        /// always carries a ContentId.
        /// </summary>
        public int? ContentId { get; set; }
        public string ContentCodename { get; set; }
        /// <summary>
        /// ContentLimit and ContentUsage are plain ints; nothing in this class relates one to the
        /// other.
        /// </summary>
        public int ContentLimit { get; set; }
        public int ContentUsage { get; set; }

        /// <summary>
        /// The values are typed as object, so after deserialization they hold primitives or JSON
        /// tokens, not typed objects.
        /// </summary>
        public Dictionary<string, object> ProductAttributes { get; set; }

        /// <summary>
        /// If true and being used for a movie, should only be shown to users 18 and over.
        /// </summary>
        public bool IsAdultProduct { get; set; }

        public bool IsProductRenewable { get; set; }
        /// <summary>
        /// Nullable, so a right can come without a payment order; CanCancelPaymentOrder and the two
        /// renewal dates are separate fields beside it.
        /// </summary>
        public int? PaymentOrderId { get; set; }
        public bool CanCancelPaymentOrder { get; set; }
        public DateTimeOffset? RenewalFirstPaymentDate { get; set; }
        public DateTimeOffset? RenewalNextPaymentDate { get; set; }

        /// <summary>
        /// Unlike the non-nullable DateFrom and DateTo, these availability bounds are nullable and
        /// may be unset.
        /// </summary>
        public DateTimeOffset? StartDateOfAvailability { get; set; }
        public DateTimeOffset? EndDateOfAvailability { get; set; }
    }

    public class UserContentRightResult
    {
        public int ContentId { get; set; }
        public string ContentCodename { get; set; }
        public DateTimeOffset DateFrom { get; set; }
        public DateTimeOffset DateTo { get; set; }
        /// <summary>
        /// ContentType is a free string, while ProductType uses the enum.
        /// </summary>
        public string ContentType { get; set; }
        public ProductType ProductType { get; set; }
        public int TransactionId { get; set; }
        public int TransactionItemId { get; set; }
        public int ProductId { get; set; }
        public string ProductCodename { get; set; }
        public int ContentLimit { get; set; }
        public int ContentUsage { get; set; }
        public bool IsProductRenewable { get; set; }
    }
}
