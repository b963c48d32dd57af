namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Position, size and rotation of the player view.
    /// </summary>
    public class PlayerMeasurements
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public double Rotation { get; set; }
    }
}
