namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The player's layout in one state, in device-independent units and in native pixels.
    /// </summary>
    public class PlayerStateLayerConfiguration
    {
        public PlayerMeasurements DeviceIndependentMeasurements { get; set; }
        public PlayerMeasurements NativeMeasurements { get; set; }
        public bool HideOnTransform { get; set; }
    }
}
