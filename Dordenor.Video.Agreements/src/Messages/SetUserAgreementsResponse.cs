/*
 * The response for SetUserAgreements, with no members beyond those of ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Agreements.Messages
{
    public class SetUserAgreementsResponse : ServiceResponse
    {
    }
}
