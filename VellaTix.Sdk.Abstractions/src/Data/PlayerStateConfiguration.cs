using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The plain state configuration the platform state configurations derive from; they fill it in
    /// their constructors (a state without layers, such as a hidden one, keeps them empty).
    /// </summary>
    public class PlayerStateConfiguration : IPlayerStateConfiguration
    {
        public bool Animate { get; set; }
        public bool Hidden { get; set; }
        public PlayerMeasurements DeviceIndependentMeasurements { get; set; }
        public PlayerMeasurements NativeMeasurements { get; set; }
        public IDictionary<string, PlayerStateLayerConfiguration> PlayerLayersConfigurationsDictionary { get; set; } = new Dictionary<string, PlayerStateLayerConfiguration>();
        public IDictionary<PlayerTouchType, string> NextStatesDictionary { get; set; } = new Dictionary<PlayerTouchType, string>();
        public IDictionary<string, string> EventsDictionary { get; set; } = new Dictionary<string, string>();
    }
}
