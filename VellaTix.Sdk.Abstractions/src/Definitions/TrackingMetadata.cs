namespace VellaTix.Sdk.Abstractions.Definitions
{
    /// <summary>
    /// Metadata handed to the playback trackers.
    /// </summary>
    public class TrackingMetadata
    {
    }
}
