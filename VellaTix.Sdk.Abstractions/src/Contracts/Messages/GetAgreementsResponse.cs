/*
 * Returns agreements; the constructor starts the list empty, so callers can add to it without a
 * null check.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetAgreementsResponse : ServiceResponse
    {
        public GetAgreementsResponse()
        {
            Agreements = new List<AgreementResult>();
        }

        public List<AgreementResult> Agreements { get; set; }
    }
}
