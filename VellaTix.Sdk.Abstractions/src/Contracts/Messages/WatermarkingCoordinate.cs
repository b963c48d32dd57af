namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The watermark coordinate to be applied.
    /// </summary>
    public class WatermarkingCoordinate
    {
        /// <summary>
        /// Coordinate values are stored as given, with no range check or unit applied here.
        /// </summary>
        public decimal X { get; set; }

        public decimal Y { get; set; }
    }
}
