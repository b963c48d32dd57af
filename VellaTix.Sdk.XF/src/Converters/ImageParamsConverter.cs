/*
 * Passes a bound string and a NameValueCollection parameter to SizeUtil.AddCropParams and returns
 * its result; any other combination of inputs is handed back untouched.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class ImageParamsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Checks run in order: a non-string value, including null, comes back as is, and so
            // does a value whose parameter is missing or of another type.
            if (!(value is string strVal))
                return value;

            if (!(parameter is NameValueCollection queryArgs))
                return value;

            // Empty strings stop here, so AddCropParams is only reached with a non-empty string.
            if (string.IsNullOrEmpty(strVal))
            {
                return string.Empty;
            }

            return SizeUtil.AddCropParams(strVal, queryArgs);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
