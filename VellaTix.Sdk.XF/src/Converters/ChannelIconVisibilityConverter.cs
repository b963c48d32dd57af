/*
 * Decides whether a channel icon shows for a live-data item: true only for an AssetLiveData that
 * has IsChannelIconVisible set and whose Type is not "chn".
 */
using VellaTix.Sdk.Abstractions.LiveData;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class ChannelIconVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = false;
            // Null or any other object type gives false.
            var assetLiveData = value as AssetLiveData;
            if (assetLiveData != null)
            {
                result = assetLiveData.IsChannelIconVisible && assetLiveData.Type != "chn";
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
