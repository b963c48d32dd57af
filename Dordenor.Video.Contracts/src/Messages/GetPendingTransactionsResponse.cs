/*
 * Service result that maps transaction IDs to external payment IDs; keys are unique, so each
 * transaction ID appears at most once.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPendingTransactionsResponse : ServiceResultBase
    {
        /// <summary>
        ///  key: TransactionId, value: ExternalPaymentId
        /// </summary>
        public Dictionary<int, string> ExternalPaymentIds { get; set; }
    }
}
