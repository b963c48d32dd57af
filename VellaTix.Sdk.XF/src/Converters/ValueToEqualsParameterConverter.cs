/*
 * Binding converter that returns whether the bound value matches the converter parameter;
 * converting back always yields null.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class ValueToEqualsParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both sides are compared as strings, so 5 matches "5", and two nulls count as equal.
            string val = value?.ToString();
            string param = parameter?.ToString();
            return val == param;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
