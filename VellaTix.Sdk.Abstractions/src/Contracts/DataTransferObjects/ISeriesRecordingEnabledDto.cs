/*
 * Single read-write flag telling whether series recording is enabled for the tile.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ISeriesRecordingEnabledDto
    {
        bool IsSeriesRecordingEnabled { get; set; }
    }
}
