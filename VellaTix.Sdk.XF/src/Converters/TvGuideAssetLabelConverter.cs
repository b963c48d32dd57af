/*
 * Maps an AssetType, read from the value's string form, to a TV guide label resource for past,
 * live or future assets.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class TvGuideAssetLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.Parse throws on a null value or an unknown name. Every member other than Past
            // and Live, Future included, gets the future label.
            switch ((AssetType)Enum.Parse(typeof(AssetType), value.ToString()))
            {
                case AssetType.Past:
                    return Application.Current.Resources["TvGuideAssetPast"];
                case AssetType.Live:
                    return Application.Current.Resources["TvGuideAssetLive"];
                default:
                    return Application.Current.Resources["TvGuideAssetFuture"];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
