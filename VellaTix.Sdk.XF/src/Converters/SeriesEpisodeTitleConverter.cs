/*
 * Builds an episode caption from a TalladexUserTileEpisodeModel: an optional localized "Episode N"
 * prefix, then " · " and the title followed by the subtitle. Any other value, including null,
 * yields an empty string.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class SeriesEpisodeTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TalladexUserTileEpisodeModel item))
                return string.Empty;

            // Resolved on every conversion rather than held in a field.
            var stringsService = SingletonUtil.Resolve<IStringsService>();

            var episodeTitle = string.Empty;

            if (item.EpisodeNumber.HasValue)
                episodeTitle += $"{stringsService.Format("sdk.episode").ToUpperFirst()} {item.EpisodeNumber}";

            var txt = item.Title;
            if (!string.IsNullOrWhiteSpace(item.Subtitle))
                txt += $" {item.Subtitle}";

            // With no episode number the caption starts with the separator, e.g. title "Pilot"
            // gives " · Pilot". With number 3 and a format result of "episode", it gives "Episode
            // 3 · Pilot".
            if (!string.IsNullOrWhiteSpace(txt))
                episodeTitle += $" · {txt}";

            return episodeTitle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
