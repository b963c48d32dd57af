/*
 * Multi-binding converter that yields true when at least one bound value is a boxed true.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class LeastOneTrueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A target type of bool or object passes this check; a null values array or an
            // unrelated target type yields false.
            if (values == null || !targetType.IsAssignableFrom(typeof(bool)))
            {
                return false;
            }

            // Non-bool entries, including null, count as false.
            return values.Any(x => x is bool value && value);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
