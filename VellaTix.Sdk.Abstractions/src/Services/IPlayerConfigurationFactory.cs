/*
 * Exposes a single read-only IPlayerConfiguration.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerConfigurationFactory
    {
        IPlayerConfiguration PlayerConfiguration { get; }
    }
}
