using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// Converters on the type of the tile's asset.
    /// </summary>
    public static class AssetTypesConverter
    {
        /// <summary>
        /// True when the asset is a channel ("chn").
        /// </summary>
        public static readonly IValueConverter CheckChannel = new CheckChannelConverter();

        private class CheckChannelConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
                value is AssetLiveData asset && asset.Type == "chn";

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
                throw new NotImplementedException();
        }
    }
}
