namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// What an acquire-content answer gives the player.
    /// </summary>
    public class PlaybackData
    {
    }
}
