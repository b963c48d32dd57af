/*
 * Response with the user's agreements; the constructor starts the list empty so it is not null
 * without deserialized data.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserAgreementsResponse : ServiceResponse
    {
        public GetUserAgreementsResponse()
        {
            UserAgreements = new List<UserAgreementResult>();
        }

        public List<UserAgreementResult> UserAgreements { get; set; }
    }
}
