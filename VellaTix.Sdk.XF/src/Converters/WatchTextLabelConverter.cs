/*
 * Builds a watch-button caption from AssetLiveData, using localized strings from an
 * IStringsService. A TV channel gets "sdk.watchLive". Episodes and series get "sdk.watch", plus a
 * season and episode suffix when both numbers are known. Anything else, including
 * non-AssetLiveData input, gets "sdk.watchVOD".
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class WatchTextLabelConverter : IValueConverter
    {
        private readonly IStringsService stringService;

        /// <summary>
        /// The service is resolved once per converter instance, at construction time, and then
        /// reused for every conversion.
        /// </summary>
        public WatchTextLabelConverter()
	        => stringService = SingletonUtil.Resolve<IStringsService>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AssetLiveData assetLiveData)
            {
                switch (assetLiveData.AssetType)
                {
                    case AssetType.TvChannel:
                        return stringService.Format("sdk.watchLive");
                    case AssetType.Episode:
	                    // If either number is missing, the plain watch text is returned with no
	                    // suffix.
	                    if (assetLiveData.SeasonNumber == null ||
	                        assetLiveData.EpisodeNumber == null)
	                    {
							return stringService.Format("sdk.watch");
                        }

	                    // Example: season 2, episode 5 gives the watch text followed by " S2 E5".
	                    return stringService.Format("sdk.watch") + " S" + assetLiveData.SeasonNumber + " E" +
	                           assetLiveData.EpisodeNumber;

	                case AssetType.Series:
                        // Series use the numbers of SeriesDetailsLiveData.EpisodeToPlay. A null
                        // anywhere along that chain falls back to the plain watch text.
                        if (assetLiveData.SeriesDetailsLiveData?.EpisodeToPlay?.EpisodeNumber == null ||
                            assetLiveData.SeriesDetailsLiveData?.EpisodeToPlay?.SeasonNumber == null)
                        {
                            return stringService.Format("sdk.watch");
                        }

                        return stringService.Format("sdk.watch") + " S" +
                               assetLiveData.SeriesDetailsLiveData?.EpisodeToPlay?.SeasonNumber + " E" +
                               assetLiveData.SeriesDetailsLiveData?.EpisodeToPlay?.EpisodeNumber;
                }
            }

            // Asset types not handled in the switch also fall through to this text.
            return stringService.Format("sdk.watchVOD");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
