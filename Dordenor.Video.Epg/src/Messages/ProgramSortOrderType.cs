/*
 * Sort key for programmes; StartDate is 0 and the default value.
 */
namespace Dordenor.Video.Epg.Messages
{
    public enum ProgramSortOrderType
    {
        StartDate,
        StopDate,
    }
}
