/*
 * Chooses a title line limit from one bool: true gives 2 lines, and false, null or any non-bool
 * value gives 3.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class BannerCategoryTitleMaxLinesConverter:IValueConverter
    {
        /// <summary>
        /// Both limits are returned as boxed ints, so the target property must accept an int.
        /// </summary>
        private const int bannerTitleLinesCount = 2;
        private const int bannerTitleMaxLinesCount = 3;
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool isDescriptionEmpty && isDescriptionEmpty)
            {
                return bannerTitleLinesCount;
            }

            return bannerTitleMaxLinesCount;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
