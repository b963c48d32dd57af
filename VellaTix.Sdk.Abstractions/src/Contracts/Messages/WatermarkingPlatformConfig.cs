namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Watermarking configuration for the platform.
    /// </summary>
    public class WatermarkingPlatformConfig
    {
        /// <summary>
        /// The size of the font
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// The watermark color
        /// </summary>
        public string Color { get; set; }
    }
}
