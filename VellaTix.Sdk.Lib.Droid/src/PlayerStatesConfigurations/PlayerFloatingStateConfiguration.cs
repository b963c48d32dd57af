/*
 * Defines the visible floating player state: a half-size 16:9 frame in the bottom-right corner
 * with a 10-unit margin, or in the bottom-left corner for right-to-left layouts. It also maps
 * touch gestures to next-state names and state names to event names. It lists the layers shown,
 * with the floating controls hidden during transforms.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Utils;

namespace VellaTix.Sdk.Lib.Droid.PlayerStatesConfigurations
{
	public class PlayerFloatingStateConfiguration : PlayerStateConfiguration
	{
		public PlayerFloatingStateConfiguration(
			IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
			IPlayerMeasurementsProvider playerMeasurementsProvider,
			IStatusBarService statusBarService)
		{
			var deviceMeasurements = playerMeasurementsProvider.GetDeviceMeasurements();
			var containerMeasurements = playerMeasurementsProvider.GetContainerMeasurements("Container");
			var statusBarHeight = statusBarService.GetStatusBarHeightInDIu();

			var playerMeasurements = new PlayerMeasurements
			{
				Left = containerMeasurements.Left,
				Top = containerMeasurements.Top,
				Width = containerMeasurements.Width,
				Height = containerMeasurements.Width * 9.0d / 16.0d
			};

			// Example: device 360 x 640, container width 360, status bar 24. Player height is
			// 202.5, so the frame is 180 x 101.25 at Left 360 - 180 - 10 = 170 and Top 640 -
			// 101.25 - 10 - 24 = 504.75.
			DeviceIndependentMeasurements = new PlayerMeasurements
			{
				Left = deviceMeasurements.Width - playerMeasurements.Width * 0.5d - 10,
				Top = deviceMeasurements.Height - playerMeasurements.Height * 0.5d - 10 - statusBarHeight,
				Width = playerMeasurements.Width * 0.5d,
				Height = playerMeasurements.Height * 0.5d
			};

			// In right-to-left layouts only Left changes, moving the frame to a 10-unit margin
			// from the left edge.
			if (LayoutFlowDirection.IsRTL) DeviceIndependentMeasurements.Left = 10;

			if (configurationContainer.Configuration.AndroidBottomNavigationBarEnabled)
			{
				// With the bottom navigation bar enabled, the frame is raised by another 49 units.
				DeviceIndependentMeasurements.Top -= 49;
			}

			// Sideways swipes lead to the two hidden states, a plain swipe leads to "Window", and
			// a click not overridden elsewhere maps to "OnFloatingPlayerClick".
			NextStatesDictionary = new Dictionary<PlayerTouchType, string>
			{
				{ PlayerTouchType.NotOverridden_Click, "OnFloatingPlayerClick" },
				{ PlayerTouchType.Swipe, "Window" },
				{ PlayerTouchType.Swipe_Left, "FloatingHiddenLeft" },
				{ PlayerTouchType.Swipe_Right, "FloatingHiddenRight" },
			};

			// Both hidden states map to the same "DestroyPlayerScope" name.
			EventsDictionary = new Dictionary<string, string>
			{
				{ "FloatingHiddenLeft", "DestroyPlayerScope" },
				{ "FloatingHiddenRight", "DestroyPlayerScope" },
				{ "Window", "OnFloatingPlayerClick" }
			};

			// Only the Stream and FloatingControls layers are configured, and FloatingControls
			// hides while the frame is transforming.
			PlayerLayersConfigurationsDictionary = new Dictionary<string, PlayerStateLayerConfiguration>
			{
				{ "Stream", new PlayerStateLayerConfiguration() },
				{ "FloatingControls", new PlayerStateLayerConfiguration { HideOnTransform = true } }
			};
		}
	}
}
