using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// The line height of a tile's texts by the asset type: channel tiles ("chn") keep single
    /// spacing, other types the label's default (-1).
    /// </summary>
    public class AssetToolbarTypeNameConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value as string == "chn" ? 1d : -1d;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();

        public object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
