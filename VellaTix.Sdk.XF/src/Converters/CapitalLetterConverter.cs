/*
 * Upper-cases the first character of a bound string, with a converter parameter that may be a bool
 * or an OnPlatform<bool> so each platform can turn it off. Any input that is not converted yields
 * an empty string rather than the original text.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class CapitalLetterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = string.Empty;
            // Null, non-string or empty input, or a parameter that turns the feature off, all give
            // "".
            if (value is string lineValue && !string.IsNullOrEmpty(lineValue) && CheckPlatform(parameter))
            {
                var characters = lineValue.ToCharArray();
                // A leading space also leaves the result empty: " abc" gives "", while "abc" gives
                // "Abc".
                if (characters[0] != ' ')
                {
                    characters[0] = char.ToUpper(characters[0]);
                    result = new string(characters);
                }
            }

            
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A null or unrecognised parameter counts as on, and under OnPlatform&lt;bool&gt;
        /// platforms other than Android and iOS also stay on.
        /// </summary>
        public bool CheckPlatform(object parameter)
        {
            if (parameter == null)
            {
                return true;
            }

            var result = true;
            if (parameter is OnPlatform<bool> onPlatform)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    result = onPlatform.Android;
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    result = onPlatform.iOS;
                }
            }
            else if (parameter is bool result1)
            {
                result = result1;
            }

            return result;
        }
    }
}
