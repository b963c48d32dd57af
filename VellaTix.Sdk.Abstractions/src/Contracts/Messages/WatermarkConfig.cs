using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Configuration for watermarking
    /// </summary>
    public class WatermarkConfig
    {
        /// <summary>
        /// The minimum interval between showing watermarks
        /// </summary>
        public int MinIntervalSeconds { get; set; }

        /// <summary>
        /// The maximum interval between showing watermarks.
        /// </summary>
        public int MaxIntervalSeconds { get; set; }

        /// <summary>
        /// The amount of seconds the watermark remains visible before disappearing.
        /// </summary>
        public int DisplaySeconds { get; set; }

        /// <summary>
        /// The list of watermark coordinates
        /// </summary>
        public List<WatermarkingCoordinate> Coordinates { get; set; }

        /// <summary>
        /// The list of asset types on which watermarks are applied.
        /// </summary>
        public List<string> AssetTypes { get; set; }

        /// <summary>
        /// The key is the platform's codename
        /// </summary>
        /// <value>
        /// The watermark platform configuration.
        /// </value>
        public Dictionary<string, WatermarkingPlatformConfig> WatermarkPlatformConfig { get; set; }
    }
}
