/*
 * Carries one user right as plain settable properties: the transaction and item it came from, an
 * optional main item, the product and optional content it covers, a non-null validity window, a
 * content limit with its usage, product attributes, and renewal, payment-order and availability
 * details. No member holds logic, so any value is accepted as set, including null for the nullable
 * ones.
 */
using System;
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    public class UserRightResult
    {
        public int TransactionId { get; set; }
        public int TransactionItemId { get; set; }
        public int? MainTransactionItemId { get; set; }
        public int ProductId { get; set; }
        public string ProductCodename { get; set; }
        public ProductType ProductType { get; set; }
        public DateTimeOffset DateFrom { get; set; }
        public DateTimeOffset DateTo { get; set; }
        public int? ContentId { get; set; }
        public string ContentCodename { get; set; }
        public int ContentLimit { get; set; }
        public int ContentUsage { get; set; }
        public Dictionary<string, object> ProductAttributes { get; set; }
        public bool IsAdultProduct { get; set; }
        public bool IsProductRenewable { get; set; }
        public int? PaymentOrderId { get; set; }
        public bool CanCancelPaymentOrder { get; set; }
        public DateTimeOffset? RenewalFirstPaymentDate { get; set; }
        public DateTimeOffset? RenewalNextPaymentDate { get; set; }
        public DateTimeOffset? StartDateOfAvailability { get; set; }
        public DateTimeOffset? EndDateOfAvailability { get; set; }
    }
}
