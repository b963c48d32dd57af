/*
 * Configures the fullscreen player state: no touch or event leads out of it, and it has a stream
 * layer and a controls layer that hides during transforms and is sized with the device's real
 * measurements.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Lib.Droid.PlayerStatesConfigurations
{
	/// <summary>
	/// The fullscreen player: the whole screen, with the fullscreen controls.
	/// </summary>
	public class PlayerFullscreenStateConfiguration : PlayerStateConfiguration
	{
		public PlayerFullscreenStateConfiguration(IPlayerMeasurementsProvider playerMeasurementsProvider)
		{
			// The real measurements go to the controls layer; the device-independent ones describe
			// the state itself.
			var deviceMeasurements = playerMeasurementsProvider.GetRealDeviceMeasurements();
			DeviceIndependentMeasurements = playerMeasurementsProvider.GetDeviceMeasurements();

			NextStatesDictionary = new Dictionary<PlayerTouchType, string>();
			EventsDictionary = new Dictionary<string, string>();

			PlayerLayersConfigurationsDictionary = new Dictionary<string, PlayerStateLayerConfiguration>
			{
				{ "Stream", new PlayerStateLayerConfiguration() },
				{ "FullscreenControls", new PlayerStateLayerConfiguration { HideOnTransform = true, NativeMeasurements = deviceMeasurements } }
			};
		}
	}
}
