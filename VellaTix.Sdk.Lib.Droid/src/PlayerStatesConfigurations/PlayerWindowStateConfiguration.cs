/*
 * Sets the four tables a player state needs: its device-independent size, next states by touch,
 * event names by next state, and layers by name. Only a swipe leads out, to the state keyed
 * "Floating".
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Lib.Droid.PlayerStatesConfigurations
{
	/// <summary>
	/// The windowed player: 16:9 over the asset page's "Container", with the windowed controls;
	/// a swipe makes it float.
	/// </summary>
	public class PlayerWindowStateConfiguration : PlayerStateConfiguration
	{
		public PlayerWindowStateConfiguration(IPlayerMeasurementsProvider playerMeasurementsProvider)
		{
			DeviceIndependentMeasurements = playerMeasurementsProvider.GetScaledContainerMeasurements("Container");

			NextStatesDictionary = new Dictionary<PlayerTouchType, string>
			{
				{ PlayerTouchType.Swipe, "Floating" },
			};

			// Maps a next state's name to an event name, here "Floating" to "SwipeToFloating".
			EventsDictionary = new Dictionary<string, string>
			{
				{ "Floating", "SwipeToFloating" },
			};

			PlayerLayersConfigurationsDictionary = new Dictionary<string, PlayerStateLayerConfiguration>
			{
				{ "Stream", new PlayerStateLayerConfiguration() },
				{ "WindowControls", new PlayerStateLayerConfiguration { HideOnTransform = true } }
			};
		}
	}
}
