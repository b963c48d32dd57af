/*
 * Formats a bound start time as a 24-hour local clock string for display. ProvideValue returns the
 * converter itself, so it works inline in XAML; the conversion is one-way.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// The air time of a programme start as local hours and minutes ("HH:mm"); empty for no date.
    /// </summary>
    public class DateToArStringConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTimeOffset dateTimeOffset:
                    // ToLocalTime shifts to the device's zone first, so 18:30 +00:00 shows as
                    // 19:30 on a device at +01:00; the culture only supplies the separator that
                    // ':' stands for.
                    return dateTimeOffset.ToLocalTime().ToString("HH:mm", culture);
                case DateTime dateTime:
                    // A DateTime of Kind Unspecified is treated as UTC by ToLocalTime; one of Kind
                    // Local is left as it is.
                    return dateTime.ToLocalTime().ToString("HH:mm", culture);
                default:
                    // Null and any other type give an empty string.
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();

        public object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
