namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// What a player layout change moves.
    /// </summary>
    public class PlayerTransformProperties
    {
    }
}
