/*
 * Result shapes for purchase calls. BuyResult and BuyConfirmResult extend ServiceResultBase, and
 * BuyOnlineResult builds on BuyResult by adding an online payment post and a payment service Type.
 * BuyExternalResult carries an external id, a transaction id, an amount and a transaction state.
 */
using System;
using Dordenor.Common.Contracts;
using Dordenor.Payments.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class BuyConfirmResult : ServiceResultBase
    {
    }

    public class BuyExternalResult: ServiceResultBase
    {
        public string ExternalId { get; set; }
        
        public int? TransactionId { get; set; }
        
        public decimal TransactionAmount { get; set; }

        public TransactionState TransactionState { get; set; }
        
    }

    public class BuyOnlineResult : BuyResult
    {
        public OnlinePaymentPost Post { get; set; }

        /// <summary>
        /// Holds a runtime System.Type object rather than a type name string.
        /// </summary>
        public Type OnlinePaymentServiceType { get; set; }
        
        public decimal TransactionAmount { get; set; }
    }

    public class BuyResult : ServiceResultBase
    {
        /// <summary>
        /// Transaction Id, for wise indentification
        /// </summary>
        public int? TransactionId { get; set; }

        public decimal TransactionAmount { get; set; }
    }
}
