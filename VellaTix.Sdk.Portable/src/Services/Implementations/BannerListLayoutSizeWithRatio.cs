/*
 * Sizes list-style banners, where text sits beneath the image. GetBannerImageSize derives the
 * image width from the capped screen width and the height from the layout Ratio. GetBannerSize
 * adds a fixed vertical band below the image for that text.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerListLayoutSizeWithRatio : IBannerLayoutSizeService
    {
        private readonly Data.BannerLayoutData bannerLayoutData;
        private readonly IDeviceConfig deviceConfig;
        private readonly IScreenDimensionsManager screenDimensionsManager;

        public BannerListLayoutSizeWithRatio(IScreenDimensionsManager screenDimensionsManager, Data.BannerLayoutData bannerLayoutData, IDeviceConfig deviceConfig)
        {
            this.bannerLayoutData = bannerLayoutData;
            this.deviceConfig = deviceConfig;
            this.screenDimensionsManager = screenDimensionsManager;
        }

        public Size GetBannerSize(int bannersCount, double? ratio)
        {
            Size imageSize = GetBannerImageSize(bannersCount, ratio);
            // The band is 110 units when genres are shown on cells and 80 otherwise; for example,
            // a 344x172 image becomes a 344x282 banner when genres are shown.
            int howToSeeVerticalSpace = deviceConfig.IsGenreOnCellsVisible ? 110 : 80;

            return new Size(imageSize.Width, imageSize.Height + howToSeeVerticalSpace);
        }

        public Size GetBannerImageSize(int bannersCount, double? ratio)
        {
            double bannerWidth = CalculateBannerWidth(bannersCount);
            double bannerHeight = CalculateBannerHeight(bannerWidth);


            return new Size(bannerWidth, bannerHeight);
        }

        protected double CalculateBannerWidth(int bannersCount)
        {
            double bannerWidth = Math.Min(bannerLayoutData.BannerMaxTileWidth, screenDimensionsManager.ScreenWidthDIu);
            // Here the margin is subtracted whenever there is more than one banner, with no device
            // setting involved. For example, min(400, 360) - 16 = 344.
            if (bannersCount > 1)
            {
                bannerWidth -= bannerLayoutData.BannerTileMargin;
            }

            return bannerWidth;
        }

        protected double CalculateBannerHeight(double bannerWidth)
        {
            // The height is the width divided by the layout's fixed Ratio, not the ratio argument.
            return bannerWidth / bannerLayoutData.Ratio;
        }
    }
}
