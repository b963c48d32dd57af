/*
 * Turns a bound AssetLiveData into its NewImagePosterUrl for use as an image source. One stateless
 * shared instance serves every binding, and the conversion is one-way.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// The poster of the tile's asset.
    /// </summary>
    public class ChannelCellImageConverter : IValueConverter
    {
        public static readonly ChannelCellImageConverter Instance = new ChannelCellImageConverter();

        /// <summary>
        /// Any value that is not an AssetLiveData, null included, yields null rather than throwing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            (value as AssetLiveData)?.NewImagePosterUrl;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
