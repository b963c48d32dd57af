/*
 * Adds no fields to ServiceResultBase, so account deletion reports only the base result.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class LocalDeleteAccountResult : ServiceResultBase
    {
    }
}
