/*
 * Builds the add-to-favourites or remove-from-favourites label for a favourite toggle. The bound
 * value says whether the asset is already a favourite. The parameter's BindingContext supplies the
 * asset type, and that type picks the translation key. The translated text is then cased
 * differently on each platform.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class RecordingTextConverter : IValueConverter
    {
        private readonly IStringsService stringService;

        /// <summary>
        /// Keyed by asset type code. A non-empty type missing from these dictionaries throws
        /// KeyNotFoundException when it is looked up.
        /// </summary>
        private readonly Dictionary<string, string> removeFromFavouritesTranslations = new()
        {
            ["vod"] = "sdk.removeVodFromFavourites",
            ["ser"] = "sdk.removeSeriesFromFavourites",
            ["chn"] = "sdk.removeChannelFromFavorites",
        };

        private readonly Dictionary<string, string> addToFavouritesTranslations = new()
        {
            ["vod"] = "sdk.addVodToFavourites",
            ["ser"] = "sdk.addSeriesToFavourites",
            ["chn"] = "sdk.addChannelToFavourites",
        };

        public RecordingTextConverter()
        {
            stringService = SingletonUtil.Resolve<IStringsService>();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must not be null. Unparsable text counts as false and selects the add
            // wording.
            bool.TryParse(value.ToString(), out var realValue);

            var label = string.Empty;

            // The parameter must be a layout bound to a BaseAssetViewModel (the favourite control's
            // grid); otherwise the type stays empty.
            var dataModel = (parameter as BindableObject)?.BindingContext as BaseAssetViewModel;
            // A null at any step of this chain gives an empty type, which leaves the label empty.
            var assetType = dataModel?.Model?.CurrentAsset?.Type ?? string.Empty;

            if (assetType != string.Empty)
            {
                var translationKey = realValue ? removeFromFavouritesTranslations[assetType] : addToFavouritesTranslations[assetType];
                translationKey = stringService.Format(translationKey);
                // iOS gets ToUpperFirst on the translated text; other platforms get a full ToUpper
                // using the current culture.
                label = DeviceInfo.Platform == DevicePlatform.iOS
                    ? translationKey.ToUpperFirst()
                    : translationKey.ToUpper();
            }

            return label;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
