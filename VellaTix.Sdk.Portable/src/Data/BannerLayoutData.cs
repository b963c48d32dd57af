namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// Size rules of one banner layout: height/width ratio, widest tile and the margin between
    /// tiles.
    /// </summary>
    public class BannerLayoutData
    {
        public BannerLayoutData(double ratio, double bannerMaxTileWidth = 600, double bannerTileMargin = 16)
        {
            Ratio = ratio;
            BannerMaxTileWidth = bannerMaxTileWidth;
            BannerTileMargin = bannerTileMargin;
        }

        public double Ratio { get; }

        public double BannerMaxTileWidth { get; }

        public double BannerTileMargin { get; }
    }
}
