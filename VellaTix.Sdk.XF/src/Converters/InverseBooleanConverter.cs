using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    /// <summary>
    /// The negation of a boolean (false for anything else).
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool flag ? !flag : (object)false;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is bool flag ? !flag : (object)false;
    }
}
