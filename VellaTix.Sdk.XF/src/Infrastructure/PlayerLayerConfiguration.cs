using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// The player's layers by the keys the player state configurations use: the video stream
    /// ("Stream"); app layers (the control pages) are added by derived configurations.
    /// </summary>
    public class PlayerLayerConfiguration : IPlayerLayerConfiguration
    {
        protected readonly IPlayerLayerProvider playerLayerProvider;

        public PlayerLayerConfiguration(IPlayerLayerProvider playerLayerProvider)
        {
            this.playerLayerProvider = playerLayerProvider;
        }

        public IDictionary<string, IPlayerViewLayer> PlayerLayersDictionary { get; } = new Dictionary<string, IPlayerViewLayer>();

        public virtual void ConfigurePlayerLayers()
        {
            PlayerLayersDictionary.Clear();
            PlayerLayersDictionary["Stream"] = playerLayerProvider.GetStreamLayer();
        }
    }
}
