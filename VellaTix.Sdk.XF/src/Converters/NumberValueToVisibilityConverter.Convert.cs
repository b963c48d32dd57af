using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public partial class NumberValueToVisibilityConverter
    {
        /// <summary>
        /// Visible (true) when the value is a number above zero, e.g. a non-empty list's Count.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > 0;
        }
    }
}
