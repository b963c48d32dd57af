/*
 * Shows the bound string when it has visible content and otherwise falls back to the converter
 * parameter as placeholder text.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class EmptyLabelConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string valueString && !string.IsNullOrWhiteSpace(valueString))
            {
                return valueString;
            }

            // A null, empty or whitespace value such as "  " with parameter "N/A" gives "N/A", and
            // a non-string parameter gives null.
            return parameter as string;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
