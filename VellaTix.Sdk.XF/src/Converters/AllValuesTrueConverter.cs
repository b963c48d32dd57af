/*
 * Combines several bound values into one bool that is true only when every value is a boxed true,
 * for multi-bindings that depend on many flags at once; converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class AllValuesTrueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A target type that cannot receive a bool gets false whatever the values are.
            if (values == null || !targetType.IsAssignableFrom(typeof(bool)))
            {
                return false;
            }
            
            // An empty array skips the loop and yields true, while a null or non-bool element ends
            // the check, e.g. {true, "yes"} gives false.
            foreach (var value in values)
            {
                bool boolValue;
                if (value is bool)
                {
                    boolValue = (bool) value;
                }
                else
                {
                    return false;
                }
                
                if (!boolValue)
                    return false;
            }

            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
