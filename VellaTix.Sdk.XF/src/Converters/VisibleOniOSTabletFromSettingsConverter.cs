/*
 * Decides visibility from a navigation flag and the "IsMasterDetailSettingsPageEnabled"
 * application resource. A non-bool input yields false.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Portable.Extensions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class VisibleOniOSTabletFromSettingsConverter : IValueConverter
    {
        public object Convert(object navigatedFromSettings, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(navigatedFromSettings is bool navigationFlag))
            {
                return false;
            }

            var isMasterDetailInSettings = Application.Current.Resources.GetResourceOrDefault<bool>("IsMasterDetailSettingsPageEnabled");

            // The result is false only when the flag is true and the setting is true. A false flag
            // always gives true.
            return !navigationFlag || !isMasterDetailInSettings;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
