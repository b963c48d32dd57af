/*
 * ConvertBack returns the target value unchanged, so a two-way binding writes the view's value
 * straight back to the source.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public partial class DefaultValueForNullConverter : IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
