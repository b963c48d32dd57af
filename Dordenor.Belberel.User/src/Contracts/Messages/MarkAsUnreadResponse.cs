/*
 * Adds no fields; callers read the result from the ServiceResponse base.
 */
using Dordenor.Common;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class MarkAsUnreadResponse : ServiceResponse
    {

    }
}
