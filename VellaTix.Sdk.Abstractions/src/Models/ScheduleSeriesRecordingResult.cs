namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Outcome of scheduling the recording of a series.
    /// </summary>
    public class ScheduleSeriesRecordingResult
    {
        public bool Success { get; set; }
        public string MessageCodename { get; set; }
        public int? RecordingOrderId { get; set; }
    }
}
