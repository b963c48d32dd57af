namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Where the watermark sits over the player, as shares of its width and height.
    /// </summary>
    public class PlayerWatermarkModel
    {
        public double PositionX { get; set; }
        public double PositionY { get; set; }
    }
}
