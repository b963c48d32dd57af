/*
 * Maps a bound value to an output through a Dictionary<object, object> supplied as the converter
 * parameter. When the value has no entry, the result is a default instance of the target type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class UniversalValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A parameter that is missing or not a Dictionary<object, object> yields null.
            if (value == null || parameter == null)
            {
                return null;
            }

            var dictionary = parameter as Dictionary<object, object>;
            if (dictionary == null)
            {
                return null;
            }

            // The lookup uses object equality, so a boxed int 1 does not match the string key "1".
            if (!dictionary.TryGetValue(value, out var result) && targetType != null)
            {
                try
                {
                    // Value types give their zero value; for example, bool gives false. A type
                    // without a public parameterless constructor, such as string, throws, which is
                    // logged and yields null.
                    result = Activator.CreateInstance(targetType);
                }
                catch (Exception e)
                {
                    Logger.WriteException($"Can't create instance of type {targetType}", e);
                    result = null;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
