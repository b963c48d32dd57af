/*
 * Exposes the player layer configuration and sets layer visibility and measurements for a player
 * state string.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerLayerConfigurationFactory
    {
        IPlayerLayerConfiguration PlayerLayerConfiguration { get; }
        void SetLayerVisibility(string playerState);
        void MeasurePlayerLayers(string playerState);
    }
}
