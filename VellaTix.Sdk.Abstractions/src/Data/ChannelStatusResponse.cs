namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Whether a channel can be played.
    /// </summary>
    public class ChannelStatusResponse
    {
        public bool HasPlayableStream { get; set; }
        public bool IsAllowedInPackage { get; set; }
    }
}
