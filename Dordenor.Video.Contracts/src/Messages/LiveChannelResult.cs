/*
 * Adds nothing to MediaContentResult, so live channels reuse all of its fields and translated
 * getters.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class LiveChannelResult : MediaContentResult
    {
    }
}
