/*
 * Turns a bound AssetLiveData into the logo URL of its channel. One shared stateless instance
 * serves all bindings, and converting back is not supported.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// The logo of the asset's channel.
    /// </summary>
    public class ChannelLogoConverter : IValueConverter
    {
        public static readonly ChannelLogoConverter Instance = new ChannelLogoConverter();

        /// <summary>
        /// Null comes back when the value isn't an AssetLiveData or when it has no ChannelLiveData.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            (value as AssetLiveData)?.ChannelLiveData?.LogoUrl;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
