/*
 * Adds no members; the email confirmation outcome comes from ServiceResultBase alone.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class ConfirmEmailResult : ServiceResultBase
    {
    }
}
