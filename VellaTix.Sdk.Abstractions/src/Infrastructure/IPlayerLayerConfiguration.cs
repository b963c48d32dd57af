/*
 * A name-keyed map of player view layers plus a ConfigurePlayerLayers entry point.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPlayerLayerConfiguration
    {
        IDictionary<string, IPlayerViewLayer> PlayerLayersDictionary { get; }

        void ConfigurePlayerLayers();
    }
}
