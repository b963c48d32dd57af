namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Recording rights of a channel.
    /// </summary>
    public class RecordingRights
    {
        public bool IsCatchable { get; set; }
        public bool IsOnDemandNetworkRecording { get; set; }
        public bool IsOnDemandLocalRecording { get; set; }
    }
}
