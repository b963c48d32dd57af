/*
 * Maps a value to true when it carries content: a non-empty string or any non-null object.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class NullValueToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Whitespace-only strings count as present here, unlike TextToInvisibilityConverter,
            // which treats them as blank.
            return value is string ? !string.IsNullOrEmpty(value as string) : value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
