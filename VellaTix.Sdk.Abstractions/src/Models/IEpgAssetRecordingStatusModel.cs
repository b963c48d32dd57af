/*
 * Adds recording ids, series scheduling and an optional retention time to tile, timing and
 * recording status. RecordingId and RecordingOrderId are plain ints, so they cannot be null.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IEpgAssetRecordingStatusModel : IBaseTileModel, ITileTiming, IRecordingStatusModel
    {
        bool IsSeriesScheduled { get; set; }
        int RecordingId { get; set; }
        string RecordingSeriesId { get; set; }
        int RecordingOrderId { get; set; }
        DateTimeOffset? RetentionTime { get; set; }
    }
}
