/*
 * Chooses between two icon glyph characters from a boolean-like value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class RecordingIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must not be null. Text that doesn't parse as a bool counts as false. The
            // result is a char, not a string.
            bool.TryParse(value.ToString(), out var result);

            return result ? '\uE05C' : '\uE067';
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
