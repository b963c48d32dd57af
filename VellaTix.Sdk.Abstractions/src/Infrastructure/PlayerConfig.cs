namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    /// <summary>
    /// The player configuration the asset pages and commands receive; the app registers its own
    /// subclass (no member of it is read through this type).
    /// </summary>
    public class PlayerConfig
    {
    }
}
