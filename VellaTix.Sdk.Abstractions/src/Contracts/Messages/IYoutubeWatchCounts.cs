/*
 * Contract with an optional watch count stored as a nullable int.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IYoutubeWatchCounts
    {
        int? YoutubeWatchCounts { get; set; }
    }
}
