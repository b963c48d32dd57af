/*
 * Maps a boolean binding value to a label's line limit: true gives 2 lines, and false, null or any
 * non-bool value gives 3. Converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class BannerTextMaxLinesConverter : IValueConverter
    {
        private const int bannerTitleLinesCount = 2;
        private const int bannerTitleMaxLinesCount = 3;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed bool true picks the short limit, so a string such as "True" still
            // yields 3.
            if (value is bool v1 && v1)
            {
                return bannerTitleLinesCount;
            }
            else
            {
                return bannerTitleMaxLinesCount;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
