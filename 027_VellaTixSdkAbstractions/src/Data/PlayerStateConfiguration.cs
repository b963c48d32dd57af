using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The plain state configuration the platform state configurations derive from; they fill it in
    /// their constructors.
    /// </summary>
    public class PlayerStateConfiguration : IPlayerStateConfiguration
    {
        public bool Animate { get; set; }
        public bool Hidden { get; set; }
        public PlayerMeasurements DeviceIndependentMeasurements { get; set; }
        public PlayerMeasurements NativeMeasurements { get; set; }
        public IDictionary<string, PlayerStateLayerConfiguration> PlayerLayersConfigurationsDictionary { get; set; }
        public IDictionary<PlayerTouchType, string> NextStatesDictionary { get; set; }
        public IDictionary<string, string> EventsDictionary { get; set; }
    }
}
