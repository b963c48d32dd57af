/*
 * Sizes banners from the screen width, capped at the layout's maximum tile width, with the height
 * following the layout's fixed Ratio. GetBannerImageSize returns the same size as GetBannerSize.
 * Both derive the height from bannerLayoutData.Ratio and not from the ratio argument.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerLayoutSizeWithRatio : IBannerLayoutSizeService
    {
        private readonly IDeviceConfig deviceConfig;
        private readonly IScreenDimensionsManager screenDimensionsManager;
        private readonly Data.BannerLayoutData bannerLayoutData;

        public BannerLayoutSizeWithRatio(IDeviceConfig deviceConfig, IScreenDimensionsManager screenDimensionsManager, Data.BannerLayoutData bannerLayoutData)
        {
            this.deviceConfig = deviceConfig;
            this.screenDimensionsManager = screenDimensionsManager;
            this.bannerLayoutData = bannerLayoutData;
        }

        /// <summary>
        /// Width is worked out first and then divided by the layout ratio to get the height.
        /// </summary>
        public Size GetBannerSize(int bannersCount, double? ratio)
        {
            double bannerWidth = CalculateBannerWidth(bannersCount);
            double bannerHeight = CalculateBannerHeight(bannerWidth);


            return new Size(bannerWidth, bannerHeight);
        }

        public Size GetBannerImageSize(int bannersCount, double? ratio)
        {
            return GetBannerSize(bannersCount, ratio);
        }

        protected double CalculateBannerWidth(int bannersCount)
        {
            double bannerWidth = Math.Min(bannerLayoutData.BannerMaxTileWidth, screenDimensionsManager.ScreenWidthDIu);
            // A margin is taken off only when there are several banners and the device enables
            // banner margins. For example, with a max of 400, a screen of 360, a margin of 16 and
            // 3 banners, the width is min(384, 344) = 344.
            if (bannersCount > 1 && deviceConfig.IsBannersMarginEnabled)
            {
                bannerWidth = Math.Min(bannerLayoutData.BannerMaxTileWidth - bannerLayoutData.BannerTileMargin,
                    screenDimensionsManager.ScreenWidthDIu - bannerLayoutData.BannerTileMargin);
            }

            return bannerWidth;
        }

        protected double CalculateBannerHeight(double bannerWidth)
        {
            // For example, a width of 344 with a Ratio of 2 gives a height of 172.
            return bannerWidth / bannerLayoutData.Ratio;
        }
    }
}
