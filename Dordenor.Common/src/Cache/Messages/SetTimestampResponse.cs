/*
 * Adds nothing to ServiceResponse, so only the inherited Result reports the outcome.
 */
namespace Dordenor.Common.Cache.Messages
{
    using Dordenor.Common;

    public class SetTimestampResponse : ServiceResponse
    {
    }
}
