using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.XF.Infrastructure
{
    /// <summary>
    /// The player configuration the SDK's asset pages and player commands receive (registered as
    /// PlayerConfig); the SDK adds nothing to the base configuration.
    /// </summary>
    public class TalladexPlayerConfig : PlayerConfig
    {
    }
}
