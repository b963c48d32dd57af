using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// The subtitle that follows the title on a tile, set off by a space; nothing when empty.
    /// </summary>
    public class CelCellSubtitleConverter : IValueConverter
    {
        public static readonly CelCellSubtitleConverter Instance = new CelCellSubtitleConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrWhiteSpace(value as string) ? string.Empty : " " + value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
