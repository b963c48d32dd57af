/*
 * Returns true, meaning hidden, for a null value or a string that is empty or only whitespace.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class TextToInvisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null, non-string object such as a number gives false.
            return value is string strVal ? string.IsNullOrWhiteSpace(strVal) : value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
