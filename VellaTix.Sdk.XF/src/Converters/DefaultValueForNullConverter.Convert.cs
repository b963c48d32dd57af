using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public partial class DefaultValueForNullConverter
    {
        /// <summary>
        /// The value, or the converter parameter (the default) when the value is null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ?? parameter;
        }
    }
}
