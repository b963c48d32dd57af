/*
 * Turns a liked flag into the localized personal-rating text, with casing that depends on the
 * platform.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class StarredTextConverter : IValueConverter
    {
        private readonly IStringsService stringService;

        public StarredTextConverter()
        {
            stringService = SingletonUtil.Resolve<IStringsService>();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must not be null. Text that isn't "true" or "false" in any case counts as
            // false and gives the like-it prompt.
            bool.TryParse(value.ToString(), out var realValue);

            var translationKey = realValue ? "sdk.personalRatingLiked" : "sdk.personalRatingLikeIt";
            translationKey = stringService.Format(translationKey);
            // iOS gets ToUpperFirst on the translated text; other platforms get a full ToUpper
            // using the current culture.
            var result = DeviceInfo.Platform == DevicePlatform.iOS
                ? translationKey.ToUpperFirst()
                : translationKey.ToUpper();
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
