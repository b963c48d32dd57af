/*
 * Picks a cell background from a boolean: true looks up the ColorLiveAssetBg color in the
 * application resources, and false gives transparent.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.XF.Extensions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class EpgOnPlayerCellBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The direct cast throws when the value is null or not a bool.
            return (bool)value ? Application.Current.Resources.TryGetResource<Color>("ColorLiveAssetBg") : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
