/*
 * Declares the reverse conversion, which always throws NotImplementedException, so only
 * source-to-target conversion is supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public partial class NumberValueToInvisibilityConverter : IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
