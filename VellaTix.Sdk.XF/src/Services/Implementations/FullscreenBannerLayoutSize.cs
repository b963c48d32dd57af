/*
 * Sizes every banner to fill the screen: the banner size and its image size both come from the
 * width and height of the injected screen dimensions manager, whatever the slot result and banner
 * count.
 */
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Video.Banners.Contracts.Messages;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class FullscreenBannerLayoutSize : IBannerLayoutSizeService
    {
        private readonly IScreenDimensionsManager screenDimensionsManager;

        public FullscreenBannerLayoutSize(IScreenDimensionsManager screenDimensionsManager)
        {
            this.screenDimensionsManager = screenDimensionsManager;
        }

        /// <summary>
        /// Delegates to the image size, so banner and image sizes always match.
        /// </summary>
        public Size GetBannerSize(SlotResult slotResult, int bannersCount)
        {
            return GetBannerImageSize(slotResult, bannersCount);
        }

        public Size GetBannerImageSize(SlotResult slotResult, int bannersCount)
        {
            // Dimensions are read on every call instead of being cached in the constructor.
            return new Size(screenDimensionsManager.ScreenWidthDIu, screenDimensionsManager.ScreenHeightDIu);
        }
    }
}
