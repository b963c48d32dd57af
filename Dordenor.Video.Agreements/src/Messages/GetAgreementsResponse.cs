/*
 * The response for GetAgreements, holding a list of AgreementResult entries.
 */
using System.Collections.Generic;

using Dordenor.Common;

namespace Dordenor.Video.Agreements.Messages
{
    public class GetAgreementsResponse : ServiceResponse
    {
        /// <summary>
        /// The constructor creates an empty list, so a new response never starts with a null
        /// Agreements.
        /// </summary>
        public GetAgreementsResponse()
        {
            this.Agreements = new List<AgreementResult>();
        }

        public List<AgreementResult> Agreements { get; set; }
    }
}
