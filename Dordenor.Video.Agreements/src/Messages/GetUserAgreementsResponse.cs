/*
 * The response for GetUserAgreements, holding a list of UserAgreementResult entries.
 */
using System.Collections.Generic;

using Dordenor.Common;

namespace Dordenor.Video.Agreements.Messages
{
    public class GetUserAgreementsResponse : ServiceResponse
    {
        /// <summary>
        /// The constructor starts UserAgreements as an empty list rather than null.
        /// </summary>
        public GetUserAgreementsResponse()
        {
            UserAgreements = new List<UserAgreementResult>();
        }

        public List<UserAgreementResult> UserAgreements { get; set; }
    }
}
