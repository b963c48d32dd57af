using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Describes one player state: its layout, its layers and its transitions to other states.
    /// </summary>
    public interface IPlayerStateConfiguration
    {
        bool Animate { get; set; }

        bool Hidden { get; set; }

        /// <summary>
        /// Measurements given in device-independent units, kept apart from NativeMeasurements.
        /// </summary>
        PlayerMeasurements DeviceIndependentMeasurements { get; set; }

        PlayerMeasurements NativeMeasurements { get; set; }

        /// <summary>
        /// Layer configuration keyed by layer name.
        /// </summary>
        IDictionary<string, PlayerStateLayerConfiguration> PlayerLayersConfigurationsDictionary { get; set; }

        /// <summary>
        /// Maps each touch type to the name of the next state.
        /// </summary>
        IDictionary<PlayerTouchType, string> NextStatesDictionary { get; set; }

        /// <summary>
        /// Triggers are strings, not PlayerTouchType because they need to contain also system triggers
        /// </summary>
        IDictionary<string, string> EventsDictionary { get; set; }
    }
}
