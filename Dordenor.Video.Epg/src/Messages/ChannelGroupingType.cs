/*
 * Grouping choice for channels; None equals 0 and is the default.
 */
namespace Dordenor.Video.Epg.Messages
{
    public enum ChannelGroupingType
    {
        None,
        Category,
    }
}
