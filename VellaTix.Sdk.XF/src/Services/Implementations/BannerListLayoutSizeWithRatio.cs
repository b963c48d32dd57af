/*
 * Sizes banner tiles from the screen width and injected layout settings. GetBannerSize builds on
 * GetBannerImageSize, which takes a width from CalculateBannerWidth and derives the height from
 * that width through CalculateBannerHeight, so the banner count, the ratio and a fixed extra
 * height decide the result.
 */
using System;
using Dordenor.Sdk.Abstractions.Services;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.XF.Data;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class BannerListLayoutSizeWithRatio : IBannerLayoutSizeService
    {
        private readonly BannerLayoutData bannerLayoutData;
        private readonly IScreenDimensionsManager screenDimensionsManager;

        public BannerListLayoutSizeWithRatio(IScreenDimensionsManager screenDimensionsManager, BannerLayoutData bannerLayoutData)
        {
            this.bannerLayoutData = bannerLayoutData;
            this.screenDimensionsManager = screenDimensionsManager;
        }

        public Size GetBannerSize(
            Dordenor.Video.Banners.Contracts.Messages.SlotResult slotResult,
            int bannersCount)
        {
            var bannerImageSize = GetBannerImageSize(slotResult, bannersCount);
            // The whole banner is the image plus a fixed 80 units of height; the width is
            // unchanged.
            var size = new Size(bannerImageSize.Width, bannerImageSize.Height + 80);
            return size;
        }

        public Size GetBannerImageSize(
            Dordenor.Video.Banners.Contracts.Messages.SlotResult slotResult,
            int bannersCount)
        {
            var width = CalculateBannerWidth(bannersCount);
            var height = CalculateBannerHeight(width);
            return new Size(width, height);
        }
        
        protected double CalculateBannerWidth(int bannersCount)
        {
            // Width is the smaller of the max tile width and the screen width, and with more than
            // one banner the tile margin is subtracted from both: max 400, screen 360, margin 16
            // and two banners give min(384, 344) = 344.
            double width = Math.Min(bannerLayoutData.BannerMaxTileWidth, screenDimensionsManager.ScreenWidthDIu);
            if (bannersCount > 1)
            {
                width = Math.Min(bannerLayoutData.BannerMaxTileWidth - bannerLayoutData.BannerTileMargin,
                    screenDimensionsManager.ScreenWidthDIu - bannerLayoutData.BannerTileMargin);
            }

            return width;
        }
        
        protected double CalculateBannerHeight(double bannerWidth)
        {
            // Ratio is width over height, so a width of 344 at a ratio of 1.5 gives about 229.3.
            var height = bannerWidth / bannerLayoutData.Ratio;
            return height;
        }
    }
}
