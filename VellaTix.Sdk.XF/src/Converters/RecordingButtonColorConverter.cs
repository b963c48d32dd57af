/*
 * Maps an AssetType, read from the value's string form, to a resource colour: primary for past,
 * secondary for live and future, transparent for anything else.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class RecordingButtonColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.Parse is case-sensitive and throws on a null value or an unknown name, so the
            // bound value must hold a valid AssetType.
            switch ((AssetType)Enum.Parse(typeof(AssetType), value.ToString()))
            {
                case AssetType.Past:
                    return Application.Current.Resources["ColorPrimary"];
                case AssetType.Live:
                case AssetType.Future:
                    return Application.Current.Resources["ColorSecondary"];
                default:
                    return Color.Transparent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
