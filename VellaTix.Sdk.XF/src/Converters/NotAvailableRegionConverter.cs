/*
 * Chooses between two localized not-available messages from a bool flag.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class NotAvailableRegionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var notAvailableRegionReason = string.Empty;
            // The strings service is looked up on every call rather than kept in a field.
            var stringsService = SingletonUtil.Resolve<IStringsService>();
            // The value must be a boxed bool. False selects the generic unavailable-channel text
            // and true the country-specific one; unboxing null or another type throws.
            if (!(bool)value)
            {
                notAvailableRegionReason = stringsService.Format("sdk.notAvailableChannel");
            }
            else
            {
                notAvailableRegionReason = stringsService.Format("sdk.notAvailableInCountryChannel");
            }
            return notAvailableRegionReason;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
