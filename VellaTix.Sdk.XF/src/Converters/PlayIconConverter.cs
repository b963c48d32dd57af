/*
 * Turns a playing flag into an embedded image. The value's text is parsed as a boolean: true
 * selects the pause icon, and false, null or unparsable input selects the play icon.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class PlayIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isPlusingNow = false;

            if (value != null)
            {
                // Parsing ToString accepts both bool values and strings such as "true". On
                // failure, TryParse sets the flag to false.
                bool.TryParse(value.ToString(), out isPlusingNow);
            }

            return ImageSource.FromResource(isPlusingNow ? "VellaTix.Sdk.XF.Resources.Images.pause.png" : "VellaTix.Sdk.XF.Resources.Images.play_circle.png");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
