namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// A step of the player's move between two layouts.
    /// </summary>
    public class PlayerTransform
    {
    }
}
