/*
 * Builds a hidden player state whose frame is a half-size 16:9 player sitting just off the right
 * screen edge, near the bottom. Player width comes from the "Container" measurements, and height
 * is that width times 9/16.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.Lib.Droid.PlayerStatesConfigurations
{
	public class PlayerFloatingHiddenRightStateConfiguration : PlayerStateConfiguration
	{
		public PlayerFloatingHiddenRightStateConfiguration(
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

			// Left equals the device width, so the frame starts exactly at the right screen edge.
			// Example: device width 360 and container width 360 give a 180 x 101.25 frame at Left
			// 360. Its bottom sits 10 units plus the status bar height above the device bottom.
			DeviceIndependentMeasurements = new PlayerMeasurements
			{
				Left = deviceMeasurements.Width,
				Top = deviceMeasurements.Height - playerMeasurements.Height * 0.5d - 10 - statusBarHeight,
				Width = playerMeasurements.Width * 0.5d,
				Height = playerMeasurements.Height * 0.5d
			};

			if (configurationContainer.Configuration.AndroidBottomNavigationBarEnabled)
			{
				// With the bottom navigation bar enabled, the frame is raised by another 49 units.
				DeviceIndependentMeasurements.Top -= 49;
			}

			Hidden = true;
		}
	}
}
