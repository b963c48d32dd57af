/*
 * Converts a VideoType binding value into a boolean: Unknown and Live give false, and every other
 * value gives true. Converting back is not supported.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class PlayStopButtonVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null value, or a value boxed as another type, throws here, so the
            // binding source must supply a VideoType.
            var videoType = (VideoType)value;
            var result = false;

            switch (videoType)
            {
                case VideoType.Unknown:
                case VideoType.Live:
                    result = false;
                    break;

                case VideoType.Dvr:
                case VideoType.Vod:
                case VideoType.ContentAccess:
                case VideoType.ContentAccessDvr:
                case VideoType.ContentAccessTimeshift:
                case VideoType.Timeshift:
                // The default label shares the true branch, so any value without its own case,
                // such as an integer cast outside the enum, yields true.
                default:
                    result = true;
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
