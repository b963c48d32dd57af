/*
 * A live channel result carries exactly the fields of MediaContentResult.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class LiveChannelResult : MediaContentResult
    {
    }
}
