/*
 * Kind of change reported for guide data; MetadataChanged is 0 and the default.
 */
namespace Dordenor.Video.Epg.Messages
{
    public enum UpdateDataType
    {
        MetadataChanged,
        ProgramDeleted,
        ProgramAdded,
        DateChanged,
    }
}
