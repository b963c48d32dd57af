/*
 * Reply to anonymizing a user; no fields beyond ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class AnonymizeUserResponse : ServiceResponse
    {
    }
}
