namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// EPG settings read from the configuration.
    /// </summary>
    public class EpgSettings
    {
    }
}
