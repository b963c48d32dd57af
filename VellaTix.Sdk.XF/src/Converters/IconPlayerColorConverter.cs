/*
 * Chooses an icon tint from a bool: white for true, otherwise the app resource
 * "ColorOverlayContrastDisabled".
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class IconPlayerColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a bool, because null or any other type throws at this cast.
            var isPlayer = (bool) value;
            var contrastColor = Color.Gray;

            // Without that resource key the result is gray for both true and false, and when the
            // key is present its value must be a Color.
            if (Application.Current.Resources.TryGetValue("ColorOverlayContrastDisabled", out var currentColor))
            {
                contrastColor = isPlayer ? Color.White : (Color) currentColor;
            }

            return contrastColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
