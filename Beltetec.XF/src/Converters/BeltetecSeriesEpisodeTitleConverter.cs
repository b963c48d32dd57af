/*
 * Builds the one-line caption for a series episode tile from a capitalized localized episode label
 * with the number, a middle-dot separator and the subtitle, falling back to either part alone;
 * non-episode input yields an empty string.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace Beltetec.XF.Converters;

public class BeltetecSeriesEpisodeTitleConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is not TalladexUserTileEpisodeModel episode)
		{
			return string.Empty;
		}

		var stringsService = SingletonUtil.Resolve<IStringsService>();

		var result = string.Empty;

		// With number 3 and subtitle "Pilot" the result is the label, then " 3 · Pilot"; with no
		// number the subtitle is returned as is, even if null or blank.
		if (episode.EpisodeNumber.HasValue)
		{
			result += $"{stringsService.Format("sdk.episode").ToUpperFirst()} {episode.EpisodeNumber}";
		}

		var localSubtitle = episode.Subtitle;

		if (!string.IsNullOrWhiteSpace(localSubtitle) && !string.IsNullOrEmpty(result))
		{
			result += $" · {localSubtitle}";
		}
		else if (string.IsNullOrEmpty(result))
		{
			result = localSubtitle;
		}

		return result;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
