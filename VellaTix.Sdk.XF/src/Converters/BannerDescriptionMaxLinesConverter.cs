/*
 * Maps a content style name to a maximum line count for banner descriptions: the three listed
 * styles get 7, "BannerPanorama" gets 5 and any other string 3.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class BannerDescriptionMaxLinesConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var contentStyle = value as string;
            // A null or non-string value, such as a style not yet set, falls through to 1 line.
            if (contentStyle != null)
            {
                switch (contentStyle)
                {
                    case "BannerExtravaganza":
                    case "BannerExtravaganzaWithCarousel":
                    case "BannerLivextravaganza":
                        return 7;
                    
                    case "BannerPanorama":
                        return 5;

                    // Matching is exact and case-sensitive, so "bannerpanorama" gets 3.
                    default:
                        return 3;
                }
            }
            return 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
