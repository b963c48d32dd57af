namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Empty is 0 and is the default.
    /// </summary>
    public enum RecordingState
    {
        /// <summary>
        /// program has no recording data
        /// </summary>
        Empty,
        /// <summary>
        /// program has no recording data but has recording permissions
        /// </summary>
        CanBeRecorded,
        /// <summary>
        /// recorded but not confirmed by requesting user
        /// </summary>
        IsRecorded,
        /// <summary>
        /// sheduled to be recorded
        /// </summary>
        IsScheduled
    }
}
