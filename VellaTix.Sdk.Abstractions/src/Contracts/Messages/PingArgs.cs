/*
 * Carries one content access ping: the session it belongs to, a running counter, the playback
 * event, duration and progress in whole seconds, and a signature.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Arguments of the content access ping.
    /// </summary>
    public class PingArgs
    {
        public string SessionId { get; set; }
        public int Counter { get; set; }
        public EventType Status { get; set; }
        public int DurationSeconds { get; set; }
        public int ProgressSeconds { get; set; }
        public string Signature { get; set; }
    }
}
