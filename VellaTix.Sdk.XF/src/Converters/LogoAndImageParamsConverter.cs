/*
 * Picks a channel logo URL for the current light or dark theme from an AssetLiveData, and can
 * append the binding parameter to it as a query string.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class LogoAndImageParamsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that aren't AssetLiveData, or that have no channel data, are returned
            // unchanged.
            if (!(value is AssetLiveData assetLiveData) || assetLiveData.ChannelLiveData == null)
                return value;
            var fullImagePath = assetLiveData.ChannelLiveData.LogoUrl;
            var logoPath = ApplicationTheme.Current == OSAppTheme.Light
                ? assetLiveData.ChannelLiveData.LogoUrlOnLight
                : assetLiveData.ChannelLiveData.LogoUrlOnDark;
            // Falls back to LogoUrl only when the theme-specific URL is null; an empty string does
            // not trigger the fallback.
            logoPath ??= fullImagePath;
            if (parameter == null)
                return logoPath;
            var parameters = parameter.ToString();
            // Example: parameter "w=80" with logo "a.png" gives "a.png?w=80". A parameter that
            // already starts with "?" is appended as it is.
            if (!parameters.StartsWith("?"))
                parameters = $"?{parameters}";
            return $"{logoPath}{parameters}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
