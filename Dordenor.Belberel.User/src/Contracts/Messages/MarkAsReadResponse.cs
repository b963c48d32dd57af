/*
 * Adds no fields; the outcome rests entirely on the ServiceResponse base.
 */
using Dordenor.Common;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class MarkAsReadResponse : ServiceResponse
    {

    }
}
