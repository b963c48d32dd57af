/*
 * Adds no fields; the outcome is carried by the ServiceResponse base.
 */
using Dordenor.Common;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class PushSendResponse : ServiceResponse
    {

    }
}
