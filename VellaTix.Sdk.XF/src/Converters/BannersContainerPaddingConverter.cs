/*
 * Computes padding for a banners container. When the bound value is a sequence of exactly one
 * banner tile and the app container exists, non-phone devices get equal left and right padding
 * that centres the banner in the screen width; phones and every other value get zero padding.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class BannersContainerPaddingConverter : IValueConverter
    {
        private IScreenDimensionsManager screenDimensionsManager;
        /// <summary>
        /// Resolved on first use and then cached, so only non-phone single-banner conversions
        /// resolve it.
        /// </summary>
        private IScreenDimensionsManager ScreenDimensionsManager
        {
            get
            {
                if (screenDimensionsManager == null)
                {
                    screenDimensionsManager = SingletonUtil.Resolve<IScreenDimensionsManager>();
                }

                return screenDimensionsManager;
            }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<IBaseTileModel> assets && assets.Count() == 1 && assets.ElementAt(0) is IBannerTileModel banner && AppContainer.Container != null)
            {
                // Each side gets half the spare width: a 1024-wide screen and an 800-wide tile
                // give 112 on the left and the right, with no vertical padding.
                return Device.Idiom == TargetIdiom.Phone ? new Thickness(0) : new Thickness((ScreenDimensionsManager.ScreenWidthDIu - banner.TileWidth) / 2, 0);
            }

            return new Thickness(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
