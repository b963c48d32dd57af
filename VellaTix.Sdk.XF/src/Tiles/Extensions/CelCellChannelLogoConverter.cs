using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// The width of the channel logo on a tile: as high as it is wide (60) on channel tiles, none
    /// on others.
    /// </summary>
    public class CelCellChannelLogoConverter : IValueConverter
    {
        public static readonly CelCellChannelLogoConverter Instance = new CelCellChannelLogoConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is AssetLiveData asset && asset.Type == "chn" ? 60d : 0d;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
