using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public partial class NumberValueToInvisibilityConverter
    {
        /// <summary>
        /// Visible (true) when the value is no number or zero or less, e.g. an empty list's Count: the reverse of NumberValueToVisibilityConverter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null || System.Convert.ToDouble(value, CultureInfo.InvariantCulture) <= 0;
        }
    }
}
