namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// The outcome of a record request: whether the programme is now recorded/scheduled and
    /// whether it can still be recorded.
    /// </summary>
    public class RecordingModelInfo
    {
        public bool IsRecorded { get; set; }

        public bool IsScheduled { get; set; }

        public bool CanRecord { get; set; }
    }
}
