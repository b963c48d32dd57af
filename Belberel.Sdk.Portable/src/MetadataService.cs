/*
 * Builds display strings for tiles from category lists, images, titles, season and episode
 * numbers, media tracks and purchase options. It writes the results onto AssetLiveData or tile
 * metadata objects. Text parts are joined with " · ", and localized labels come from the strings
 * service by "sdk." keys. The title description builders share private helpers that append a part
 * only when it is not blank, putting the separator only between parts. The season/episode builders
 * fill three related properties together, and GenreWithSeasonEpisode reuses the short form set
 * just before it.
 */
namespace Belberel.Sdk.Portable.Services.Implementations
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
	using VellaTix.Sdk.Abstractions.Data;
	using VellaTix.Sdk.Abstractions.DataModels;
	using VellaTix.Sdk.Abstractions.LiveData;
	using VellaTix.Sdk.Abstractions.Models;
	using VellaTix.Sdk.Abstractions.Services;
	using VellaTix.Sdk.Portable.Data;
	using Dordenor.Belberel.Tiles.Denormalization;
	using Dordenor.Sdk.Portable.Extensions;
	using Dordenor.Video.Contracts.Messages;
	using TileCategory = VellaTix.Sdk.Abstractions.Contracts.Messages.TileCategory;
	using TileImage = VellaTix.Sdk.Abstractions.Contracts.Messages.TileImage;

	public class MetadataService : IMetadataService
	{
		private readonly IConfigurationContainer<BelberelSdkConfiguration> configurationContainer;
		private readonly IDevicePlatform devicePlatform;
		private readonly IStringsService stringsService;

		public MetadataService(IConfigurationContainer<BelberelSdkConfiguration> configurationContainer, IDevicePlatform devicePlatform, IStringsService stringsService)
		{
			this.configurationContainer = configurationContainer;
			this.devicePlatform = devicePlatform;
			this.stringsService = stringsService;
		}

		/// <summary>
		/// Keeps "genre" categories, plus "subcategory" ones unless mapOnlyMain, in input order;
		/// e.g. genre Drama and subcategory Crime give "Drama, Crime", or "Drama" with mapOnlyMain.
		/// Empty string when null or nothing matches.
		/// </summary>
		public string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false)
		{
			if (categories == null)
			{
				return string.Empty;
			}

			var allCategories = categories
				.Where(c => c.TypeCodename == "genre" || (!mapOnlyMain && c.TypeCodename == "subcategory"))
				.Select(c => c.Name);

			return string.Join(", ", allCategories);
		}

		public IEnumerable<string> GetGenreCodenames(IEnumerable<TileCategory> categories)
		{
			if (categories == null)
			{
				return Enumerable.Empty<string>();
			}

			// Returns codenames, not display names, and the query is evaluated lazily against the
			// passed list.
			return categories.Where(c => c.TypeCodename == "genre").Select(c => c.Codename);
		}

		/// <summary>
		/// The same rule as MapGenre, on the stored tile categories.
		/// </summary>
		public string GetGenre(IList<TileCategory> categories, bool mapOnlyMain = false)
		{
			if (categories == null)
			{
				return string.Empty;
			}

			var allCategories = categories
				.Where(c => c.TypeCodename == "genre" || (!mapOnlyMain && c.TypeCodename == "subcategory"))
				.Select(c => c.Name);

			return string.Join(", ", allCategories);
		}

		public string GetAgeRatingDescription(IList<TileCategory> categories)
		{
			if (categories == null)
			{
				return string.Empty;
			}

			// Names of all "age-rating-description" categories joined with ", ", or an empty
			// string when there are none.
			return string.Join(", ", categories.Where(c => c.TypeCodename == "age-rating-description").Select(c => c.Name));
		}

		/// <summary>
		/// The roles are tried in order: the main image of a role, then any image of it; null when no
		/// image has any of the roles.
		/// </summary>
		public TileImage GetMainImage(IList<TileImage> images, params string[] rolesToSearchFor)
		{
			if (images == null)
			{
				return null;
			}

			// Any image of an earlier role wins over a main image of a later role; with no roles
			// passed the loop is skipped and null is returned.
			foreach (var role in rolesToSearchFor)
			{
				// Role names are compared ignoring case with the invariant culture.
				var image = images.FirstOrDefault(i => i.IsMain && string.Equals(i.Role, role, System.StringComparison.InvariantCultureIgnoreCase))
					?? images.FirstOrDefault(i => string.Equals(i.Role, role, System.StringComparison.InvariantCultureIgnoreCase));
				if (image != null)
				{
					return image;
				}
			}

			return null;
		}

		/// <summary>
		/// The VOD title description (genre, subtitles, audio) of a stored tile.
		/// </summary>
		public void MapTileTitleDescription(ITileMediaOptionsDto tileMediaOptions, AssetLiveData assetLiveData)
		{
			// Parts come in the order genre, subtitles, audio; a null tileMediaOptions or track
			// list just leaves those parts out, but assetLiveData must not be null.
			var titleDescription = new StringBuilder(30);
			this.AddStringToTitleDescription(titleDescription, assetLiveData.Genre);
			this.AddTracksToTitleDescription(titleDescription, tileMediaOptions?.AvailableSubtitles?.Select(x => x.Language), "sdk.subtitles", "sdk.subtitleAssetPage");
			this.AddTracksToTitleDescription(titleDescription, tileMediaOptions?.AvailableAudioTracks?.Select(x => x.Language), "sdk.audio", "sdk.audioAssetPage");
			assetLiveData.TitleDescription = titleDescription.ToString();
		}

		/// <summary>
		/// As SetEpgTileTitleDescription, on a stored tile's genre, season and episode.
		/// </summary>
		public void SetSeriesTileTitleDescription(AssetLiveData assetLiveData)
		{
			// Null numbers stay null and their parts are skipped below.
			var seasonNum = assetLiveData.SeasonNumber?.ToString();
			var episodeNum = assetLiveData.EpisodeNumber?.ToString();
			var titleDescription = new StringBuilder(30);
			var epgDescription = new StringBuilder(30);
			var genreWithSeasonEpisode = new StringBuilder(30);
			if (!string.IsNullOrWhiteSpace(assetLiveData.Genre))
			{
				titleDescription.Append(assetLiveData.Genre);
				genreWithSeasonEpisode.Append(assetLiveData.Genre);
				if (!string.IsNullOrWhiteSpace(seasonNum) || !string.IsNullOrWhiteSpace(episodeNum))
				{
					titleDescription.Append(" · ");
					genreWithSeasonEpisode.Append(" · ");
				}
			}

			// E.g. genre Drama, season 2, episode 5: TitleDescription is "Drama · " + season label
			// + " 2, " + episode label + " 5". The short form is short season label + "2, " +
			// short episode label + "5", with no space after the short labels.
			if (!string.IsNullOrWhiteSpace(seasonNum))
			{
				titleDescription.Append(this.stringsService.Format("sdk.season") + " " + seasonNum);
				epgDescription.Append(this.stringsService.Format("sdk.seasonShort") + seasonNum);

				if (!string.IsNullOrWhiteSpace(episodeNum))
				{
					titleDescription.Append(", ");
					epgDescription.Append(", ");
				}
			}

			if (!string.IsNullOrWhiteSpace(episodeNum))
			{
				titleDescription.Append(this.stringsService.Format("sdk.episode") + " " + episodeNum);
				epgDescription.Append(this.stringsService.Format("sdk.episodeShort") + episodeNum);
			}

			assetLiveData.TitleDescription = titleDescription.ToString();
			assetLiveData.SeasonEpisodeShortForm = epgDescription.ToString();
			// Must run after SeasonEpisodeShortForm is assigned, since the genre prefix built
			// above is completed with that short form.
			assetLiveData.GenreWithSeasonEpisode = genreWithSeasonEpisode.Append(assetLiveData.SeasonEpisodeShortForm).ToString();
		}

		public void SetTileTitle(AssetLiveData assetLiveData)
		{
			// Null or empty parts are dropped, so a title alone gives just the title with no
			// separator, and both missing give an empty string.
			assetLiveData.TitleWithSubtitle = string.Join(
				" · ",
				new List<string>() { assetLiveData.Title, assetLiveData.SubTitle }.Where(s => !string.IsNullOrEmpty(s)));
		}

		/// <summary>
		/// Programme hours, with " on &lt;channel&gt;" for programmes that are not live, e.g. " 20:00 – 21:30 on One".
		/// </summary>
		public void SetTileDateDescription(AssetLiveData assetLiveData)
		{
			// Start and stop are converted to local time as HH:mm, keeping the leading space. The
			// channel suffix is added only for non-EpgLive assets that have a non-blank channel
			// title.
			var hours = $" {assetLiveData.Start.ToLocalTime():HH:mm} – {assetLiveData.Stop.ToLocalTime():HH:mm}";
			var channelName = assetLiveData.ChannelLiveData?.Title;
			assetLiveData.DateDescription = assetLiveData.AssetType == AssetType.EpgLive || string.IsNullOrWhiteSpace(channelName)
				? hours
				: $"{hours} {this.stringsService.Format("sdk.on")} {channelName}";
		}

		public void SetEpgTileTitleDescription(ITileMetadataSeries tileMetadata)
		{
			var titleDescription = new StringBuilder(30);
			var epgDescription = new StringBuilder(30);
			var genreWithSeasonEpisode = new StringBuilder(30);
			if (!string.IsNullOrWhiteSpace(tileMetadata.Genre))
			{
				titleDescription.Append(tileMetadata.Genre);
				genreWithSeasonEpisode.Append(tileMetadata.Genre);
				if (!string.IsNullOrWhiteSpace(tileMetadata.SeasonNumber) || !string.IsNullOrWhiteSpace(tileMetadata.EpisodeNumber))
				{
					titleDescription.Append(" · ");
					genreWithSeasonEpisode.Append(" · ");
				}
			}

			if (!string.IsNullOrWhiteSpace(tileMetadata.SeasonNumber))
			{
				titleDescription.Append(this.stringsService.Format("sdk.season") + " " + tileMetadata.SeasonNumber);
				epgDescription.Append(this.stringsService.Format("sdk.seasonShort") + tileMetadata.SeasonNumber);

				if (!string.IsNullOrWhiteSpace(tileMetadata.EpisodeNumber))
				{
					titleDescription.Append(", ");
					epgDescription.Append(", ");
				}
			}

			if (!string.IsNullOrWhiteSpace(tileMetadata.EpisodeNumber))
			{
				titleDescription.Append(this.stringsService.Format("sdk.episode") + " " + tileMetadata.EpisodeNumber);
				epgDescription.Append(this.stringsService.Format("sdk.episodeShort") + tileMetadata.EpisodeNumber);
			}

			// Only AssetModel instances get duration, year, countries, subtitles and audio
			// appended after the season and episode parts.
			var assetModel = tileMetadata as AssetModel;
			if (assetModel != null)
			{
				this.SetAssetMetadata(assetModel, titleDescription);
			}

			tileMetadata.TitleDescription = titleDescription.ToString();
			tileMetadata.SeasonEpisodeShortForm = epgDescription.ToString();
			tileMetadata.GenreWithSeasonEpisode = genreWithSeasonEpisode.Append(tileMetadata.SeasonEpisodeShortForm).ToString();
		}

		public void SetFreeAccessType(List<TilePurchaseOptionDataModel> purchaseOptions, ITileFreeAccessMode tileAvailability)
		{
			// When guests cannot play, IsFreeAccess is left unchanged rather than set to false.
			if (!this.configurationContainer.Configuration.CanGuestPlay)
            {
                return;
            }

			// Takes the first purchase option for the current device platform; if there is none,
			// IsFreeAccess is also left unchanged.
			TilePurchaseOptionDataModel freeVersion = purchaseOptions?.FirstOrDefault(v => v.PlatformCodename == this.devicePlatform.PlatformCodename);

			if (freeVersion != null)
			{
				int productsCount = freeVersion?.Products?.Count ?? 0;
                // Free only if the option is marked Free and carries no products; e.g. Free with
                // one product gives false, and a null product list counts as zero.
                tileAvailability.IsFreeAccess = freeVersion.FreeAccessType == FreeAccessType.Free && productsCount == 0;
			}
		}

		public void SetTileTitle(ITileTitle tileTitle)
		{
			// Same rule as the AssetLiveData overload, applied to the tile title object.
			tileTitle.TitleWithSubtitle = string.Join(
				" · ",
				new List<string>() { tileTitle.Title, tileTitle.Subtitle }.Where(s => !string.IsNullOrEmpty(s)));
        }

		public void SetVodTileTitleDescription(ITileMetadata tileMetadata)
		{
			var titleDescription = new StringBuilder(30);
			// Unlike the series builder, no season or episode parts are added here; only the
			// genre, then asset metadata for AssetModel instances.
			if (!string.IsNullOrWhiteSpace(tileMetadata.Genre))
			{
				titleDescription.Append(tileMetadata.Genre);
			}

			var assetModel = tileMetadata as AssetModel;
			if (assetModel != null)
			{
				this.SetAssetMetadata(assetModel, titleDescription);
			}

			tileMetadata.TitleDescription = titleDescription.ToString();
		}

		private void AddStringToTitleDescription(StringBuilder titleDescription, string stringToAdd)
		{
			// Blank strings add nothing, so neither a stray separator nor an empty part appears.
			if (!string.IsNullOrWhiteSpace(stringToAdd))
			{
				// The separator is written only when something is already in the builder, so the
				// first part has no leading " · ".
				if (titleDescription.Length > 0)
				{
					titleDescription.Append(" · ");
				}

				titleDescription.Append(stringToAdd);
			}
		}

		private void AddTracksToTitleDescription(StringBuilder titleDescription, IEnumerable<string> languages, string languageKeyPrefix, string labelKey)
		{
			// Null or empty languages are dropped, and each remaining one is looked up under a key
			// made of the prefix and the language passed through ToUpperFirst.
			var names = languages?.Where(x => !string.IsNullOrEmpty(x)).Select(language => this.stringsService.Format($"{languageKeyPrefix}{language.ToUpperFirst()}")).ToList();
			// With no named tracks, nothing is appended at all, including the label.
			if (names == null || names.Count == 0)
			{
				return;
			}

			this.AddStringToTitleDescription(titleDescription, this.stringsService.Format(labelKey) + " " + string.Join(", ", names));
		}

		private void AddSubtitlesToTitleDescription(StringBuilder titleDescription, AssetModel tileMetadata)
		{
			// A null or empty subtitle list adds nothing.
			if (tileMetadata.AvailableSubtitles == null || !tileMetadata.AvailableSubtitles.Any())
			{
				return;
			}

			var subtitles =
				tileMetadata.AvailableSubtitles.Where(x => !string.IsNullOrEmpty(x.Language)).Select(sub => this.stringsService.Format($"sdk.subtitles{sub.Language.ToUpperFirst()}"));

			this.AddStringToTitleDescription(titleDescription, this.stringsService.Format("sdk.subtitleAssetPage") + " " + string.Join(", ", subtitles));
		}

		private void AddAudioTracksToTitleDescription(StringBuilder titleDescription, AssetModel tileMetadata)
		{
			var audioTracks = tileMetadata.AvailableAudioTracks;
			// Returns without adding anything when the list is null, empty, or no track has a
			// language.
			if (audioTracks == null || !audioTracks.Any() || audioTracks.All(x => string.IsNullOrEmpty(x.Language)))
			{
				return;
			}

			var audios = audioTracks.Where(x => !string.IsNullOrEmpty(x.Language)).Select(audio => this.stringsService.Format($"sdk.audio{audio.Language.ToUpperFirst()}"));

			this.AddStringToTitleDescription(titleDescription, this.stringsService.Format("sdk.audioAssetPage") + " " + string.Join(", ", audios));
		}

		private void SetAssetMetadata(AssetModel tileMetadata, StringBuilder titleDescription)
		{
			this.AddStringToTitleDescription(titleDescription, tileMetadata.Duration);
			// A null or zero year becomes an empty string, which the helper skips.
			this.AddStringToTitleDescription(titleDescription, tileMetadata.Year == null || tileMetadata.Year == 0 ? string.Empty : tileMetadata.Year.ToString());
			this.AddStringToTitleDescription(titleDescription, tileMetadata.Countries);
			// Subtitles and audio come last, after duration, year and countries, each as one label
			// followed by its comma-joined names.
			this.AddSubtitlesToTitleDescription(titleDescription, tileMetadata);
			this.AddAudioTracksToTitleDescription(titleDescription, tileMetadata);
		}
	}
}
