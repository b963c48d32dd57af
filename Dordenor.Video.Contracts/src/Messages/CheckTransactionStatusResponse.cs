/*
 * Reports a transaction's state, the user's products and whether the payment has expired, on top
 * of ServiceResponse.
 */
using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckTransactionStatusResponse : ServiceResponse
    {
        public TransactionState TransactionState { get; set; }

        public List<UserProductResult> UserProducts { get; set; }

        public bool IsPaymentExpired { get; set; }
    }
}
