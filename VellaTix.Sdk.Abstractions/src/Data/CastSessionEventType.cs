namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Values are explicit and do not follow declaration order, so a value cannot be derived from
    /// position.
    /// </summary>
    public enum CastSessionEventType
    {
        /// <summary>
        /// Session has been started
        /// </summary>
        Started = 5,
        /// <summary>
        /// Session has been resumed
        /// </summary>
        Resumed = 2,
        /// <summary>
        /// Session failed to start
        /// </summary>
        StartFailed = 6,
        /// <summary>
        /// Session failed to resume
        /// </summary>
        ResumeFailed = 3,
        /// <summary>
        /// Session is being started
        /// </summary>
        Starting = 7,
        /// <summary>
        /// Session is being resumed
        /// </summary>
        Resuming = 4,
        /// <summary>
        /// Session is ending
        /// </summary>
        Ending = 1,
        /// <summary>
        /// Session has ended
        /// </summary>
        Ended = 0,
        /// <summary>
        /// Session has been suspended
        /// </summary>
        Suspended = 8,
        // The newer names.
        Connected = Started,
        Disconnected = Ended
    }
}
