/*
 * Reports whether a recording was scheduled, a message codename, the new recording's id and the
 * recordings it conflicts with.
 */
using System.Collections.Generic;
using Dordenor.Video.Pvr.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Outcome of scheduling a recording.
    /// </summary>
    public class ScheduleRecordingResult
    {
        public bool Success { get; set; }
        public string MessageCodename { get; set; }
        public int RecordingId { get; set; }
        public IList<ConflictingRecording> ConflictingRecordings { get; set; }
    }
}
