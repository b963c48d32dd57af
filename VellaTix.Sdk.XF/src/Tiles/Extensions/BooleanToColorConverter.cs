/*
 * Maps a bound value to one of two colours set as properties. ProvideValue returns the converter
 * itself, so XAML can create and configure it inline without a resource entry. Binding back is not
 * supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// TrueColor for true, FalseColor otherwise; usable inline in XAML.
    /// </summary>
    public class BooleanToColorConverter : IValueConverter, IMarkupExtension
    {
        public Color TrueColor { get; set; }
        public Color FalseColor { get; set; }

        /// <summary>
        /// Only a boxed true picks TrueColor; false, null or a non-bool such as the string "True"
        /// all give FalseColor.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool flag && flag ? TrueColor : FalseColor;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();

        public object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
