/*
 * Player state setup: a name-keyed map of state configurations, the starting state's name and a
 * ConfigurePlayerStates entry point.
 */
using VellaTix.Sdk.Abstractions.Data;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPlayerConfiguration
    {
        string InitialPlayerStateName { get; set; }

        IDictionary<string, IPlayerStateConfiguration> PlayerStatesConfigurationDictionary { get; }

        void ConfigurePlayerStates();
    }
}
