/*
 * Sizes a banner to fill the full screen width, taking its height from the ratio the caller
 * passes; the banner size and the image size are the same.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerScalableLayoutSize : IBannerLayoutSizeService
    {
        private readonly IScreenDimensionsManager screenDimensionsManager;

        public BannerScalableLayoutSize(IScreenDimensionsManager screenDimensionsManager)
        {
            this.screenDimensionsManager = screenDimensionsManager;
        }

        public Size GetBannerSize(int bannersCount, double? ratio)
        {
            return GetBannerImageSize(bannersCount, ratio);
        }

        public Size GetBannerImageSize(int bannersCount, double? ratio)
        {
            double width = screenDimensionsManager.ScreenWidthDIu;
            // Nullable arithmetic gives a null height when ratio is null, and that null becomes 1.
            // For example, a width of 360 with a ratio of 1.5 gives 240.
            double? height = width / ratio;

            return new Size(width, height ?? 1);
        }

    }
}
