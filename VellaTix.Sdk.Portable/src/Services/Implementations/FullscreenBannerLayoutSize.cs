/*
 * Sizes banners to fill the screen, reading the width and height from the screen dimensions
 * manager.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class FullscreenBannerLayoutSize : IBannerLayoutSizeService
    {
        private readonly IScreenDimensionsManager screenDimensionsManager;

        public FullscreenBannerLayoutSize(IScreenDimensionsManager screenDimensionsManager) {
            this.screenDimensionsManager = screenDimensionsManager;
        }

        public Size GetBannerSize(int bannersCount, double? ratio)
        {
            // Banner size and image size are identical here. bannersCount and ratio are ignored,
            // so three banners, or a ratio of 2, still each get the full screen size.
            return GetBannerImageSize(bannersCount, ratio);
        }

        public Size GetBannerImageSize(int bannersCount, double? ratio)
        {
            return new Size(this.screenDimensionsManager.ScreenWidthDIu, this.screenDimensionsManager.ScreenHeightDIu);
        }
    }
}
