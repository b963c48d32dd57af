using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;
using System.Collections.Generic;

namespace Belberel.Sdk.Portable.PlayerStatesConfigurations
{
    public class PlayerWindowStateConfiguration : PlayerStateConfiguration
    {
        public PlayerWindowStateConfiguration(IPlayerMeasurementsProvider playerMeasurementsProvider)
        {
            PlayerMeasurements usedMeasurements = playerMeasurementsProvider.GetContainerMeasurements("Container");
            this.DeviceIndependentMeasurements = new PlayerMeasurements()
            {
                Left = usedMeasurements.Left,
                Top = usedMeasurements.Top,
                Width = usedMeasurements.Width,
                Height = usedMeasurements.Width * 9 / 16
            };
            this.NextStatesDictionary = new Dictionary<PlayerTouchType, string>()
            {
                { PlayerTouchType.DoubleTap, "Floating"}
            };
            this.EventsDictionary = new Dictionary<string, string>()
            {
                { "Floating", "SwipeToFloating" }
            };

            this.PlayerLayersConfigurationsDictionary = new Dictionary<string, PlayerStateLayerConfiguration>() {
            { "Stream", new PlayerStateLayerConfiguration() },
            { "WindowControls", new PlayerStateLayerConfiguration { HideOnTransform = true } }
            };
        }
    }
}
