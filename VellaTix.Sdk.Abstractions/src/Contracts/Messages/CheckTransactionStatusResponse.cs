/*
 * Returns a transaction's state, the user's products and a payment expiry flag, on top of the
 * common response fields.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckTransactionStatusResponse:ServiceResponse
    {
        public TransactionState TransactionState { get; set; }
        public List<UserProductResult> UserProducts { get; set; }
        public bool IsPaymentExpired { get; set; }
    }
}
