namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// A player error, as the error parser reads it.
    /// </summary>
    public class PlaybackError
    {
    }
}
