/*
 * An empty response type for a delete operation, adding nothing to ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Agreements.Messages
{
    public class DeleteUserAgreementResponse : ServiceResponse
    {
    }
}
