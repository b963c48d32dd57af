/*
 * Kind of data update: metadata changed, program deleted, program added or date changed.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum UpdateDataType
    {
        MetadataChanged,
        ProgramDeleted,
        ProgramAdded,
        DateChanged,
    }
}
