/*
 * Fills a name-to-configuration map from the state configurations that are registered in the
 * container under fixed names. ConfigurePlayerStates must run before the map is read. Each call
 * starts from an empty map and skips the names that have nothing registered.
 */
using System.Collections.Generic;
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The player's states by name, from the state configurations the platform registers under
    /// those names; the player opens windowed.
    /// </summary>
    public class PlayerConfiguration : IPlayerConfiguration
    {
        /// <summary>
        /// Only these names are looked up, so a configuration registered under any other name never
        /// enters the map.
        /// </summary>
        private static readonly string[] StateNames = { "Window", "Fullscreen", "Floating", "FloatingHiddenLeft", "FloatingHiddenRight" };
        private readonly IIndex<string, IPlayerStateConfiguration> stateConfigurations;

        public PlayerConfiguration(IIndex<string, IPlayerStateConfiguration> stateConfigurations)
        {
            this.stateConfigurations = stateConfigurations;
        }

        public string InitialPlayerStateName { get; set; } = "Window";

        public IDictionary<string, IPlayerStateConfiguration> PlayerStatesConfigurationDictionary { get; } = new Dictionary<string, IPlayerStateConfiguration>();

        public void ConfigurePlayerStates()
        {
            // Clearing first lets repeated calls rebuild the map without stale entries.
            PlayerStatesConfigurationDictionary.Clear();
            foreach (var name in StateNames)
            {
                if (stateConfigurations.TryGetValue(name, out var configuration))
                {
                    PlayerStatesConfigurationDictionary[name] = configuration;
                }
            }
        }
    }
}
