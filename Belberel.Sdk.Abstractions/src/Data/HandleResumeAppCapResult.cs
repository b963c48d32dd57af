namespace Belberel.Sdk.Abstractions.Data
{
    /// <summary>
    /// What the CAP session reports when the app comes back from the background.
    /// </summary>
    public class HandleResumeAppCapResult
    {
        /// <summary>
        /// True when the app slept longer than the CAP sleep-ping interval.
        /// </summary>
        public bool IsCapAppSleepPingTimeExceeded { get; set; }
    }
}
