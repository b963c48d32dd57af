namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Recording rights of a channel.
    /// </summary>
    public class RecordingRights
    {
    }
}
