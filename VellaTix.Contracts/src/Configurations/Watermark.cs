/*
 * Watermark settings: a minimum and maximum interval and a display time, all in seconds, plus X/Y
 * positions, the asset types it applies to, and a font size and color per platform key. The
 * positions use decimal, so fractional values are held exactly.
 */
using System.Collections.Generic;

namespace VellaTix.Contracts.Configurations
{
    public class WatermarkConfig
    {
        public int MinIntervalSeconds { get; set; }
        public int MaxIntervalSeconds { get; set; }
        public int DisplaySeconds { get; set; }
        public List<WatermarkingCoordinate> Coordinates { get; set; }
        public List<string> AssetTypes { get; set; }
        public Dictionary<string, WatermarkingPlatformConfig> WatermarkPlatformConfig { get; set; }
    }

    public class WatermarkingCoordinate
    {
        public decimal X { get; set; }
        public decimal Y { get; set; }
    }

    public class WatermarkingPlatformConfig
    {
        public int FontSize { get; set; }
        public string Color { get; set; }
    }
}
