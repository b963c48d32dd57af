/*
 * Prepares the injected player configuration at construction. It first lets the configuration set
 * up its player states. It then converts each state's and layer's device-independent measurements
 * into native ones with the measurements calculator. The configuration object is changed in place
 * and exposed as is.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PlayerConfigurationFactory : IPlayerConfigurationFactory
    {
        private readonly IPlayerMeasurementsCalculator playerMeasurementsCalculator;

        public PlayerConfigurationFactory(IPlayerMeasurementsCalculator playerMeasurementsCalculator, IPlayerConfiguration playerConfiguration)
        {
            this.playerMeasurementsCalculator = playerMeasurementsCalculator;

            PlayerConfiguration = playerConfiguration;

            // State setup must come first, because the measurement pass walks the state dictionary
            // as it stands after this call.
            PlayerConfiguration.ConfigurePlayerStates();
            CalculateNativePlayerMeasurements();
        }

        public IPlayerConfiguration PlayerConfiguration { get; }

        private void CalculateNativePlayerMeasurements()
        {
            foreach (var playerState in PlayerConfiguration.PlayerStatesConfigurationDictionary)
            {
                playerState.Value.NativeMeasurements = playerMeasurementsCalculator.GetNativeMeasurements(playerState.Value.DeviceIndependentMeasurements);

                foreach (var playerLayer in playerState.Value.PlayerLayersConfigurationsDictionary)
                {
                    // Null layers, and layers without device-independent measurements, are skipped
                    // and keep whatever NativeMeasurements they had. States are always converted.
                    if (playerLayer.Value?.DeviceIndependentMeasurements is not null)
                    {
                        playerLayer.Value.NativeMeasurements = playerMeasurementsCalculator.GetNativeMeasurements(playerLayer.Value.DeviceIndependentMeasurements);
                    }
                }
            }
        }
    }
}
