/*
 * Recording state of an asset: whether it is recorded, scheduled or recordable, and which
 * RecordingType applies.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IRecordingStatusModel
    {
        bool IsRecorded { get; set; }
        bool IsScheduled { get; set; }
        bool CanRecord { get; set; }
        RecordingType RecordingType { get; set; }
    }
}
