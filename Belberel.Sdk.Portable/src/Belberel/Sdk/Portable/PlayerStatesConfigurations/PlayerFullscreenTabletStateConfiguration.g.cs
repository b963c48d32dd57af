using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;
using System.Collections.Generic;

namespace Belberel.Sdk.Portable.PlayerStatesConfigurations
{
    public class PlayerFullscreenTabletStateConfiguration : PlayerStateConfiguration
    {
        public PlayerFullscreenTabletStateConfiguration(IPlayerMeasurementsProvider playerMeasurementsProvider)
        {
            PlayerMeasurements usedMeasurements = playerMeasurementsProvider.GetRealDeviceMeasurements();
            this.DeviceIndependentMeasurements = usedMeasurements;
            this.PlayerLayersConfigurationsDictionary = new Dictionary<string, PlayerStateLayerConfiguration>() {
            { "Stream", new PlayerStateLayerConfiguration() { DeviceIndependentMeasurements = new PlayerMeasurements(){
                Left = usedMeasurements.Left, Top = usedMeasurements.Top, Width = usedMeasurements.Width, Height =  usedMeasurements.Width * 9 / 16} } },
            { "FullscreenControls",  new PlayerStateLayerConfiguration() { HideOnTransform = true} }
            };
        }
    }
}
