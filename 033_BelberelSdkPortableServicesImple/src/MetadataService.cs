namespace Belberel.Sdk.Portable.Services.Implementations
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using Abstractions.DataModels;
	using Abstractions.Models;
	using Abstractions.Services;
	using Data;
	using Dordenor.Belberel.Tiles.Denormalization;
	using Dordenor.Sdk.Abstractions.Services;
	using Dordenor.Sdk.Portable.Extensions;
	using Dordenor.Video.Contracts.Messages;

	/// <summary>
	/// Builds the display texts of tiles and sets their guest free-access flag.
	/// </summary>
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

		public string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false)
		{
			if (categories == null)
			{
				return string.Empty;
			}

			// Genres are always kept; subcategories only when mapOnlyMain is false. Order follows
			// the input, e.g. "Drama, Thriller".
			var allCategories = categories
				.Where(c => c.TypeCodename == "genre" || (!mapOnlyMain && c.TypeCodename == "subcategory"))
				.Select(c => c.Name);

			return string.Join(", ", allCategories);
		}

		/// <summary>
		/// Example with genre "Drama", season 2, episode 5: TitleDescription "Drama ·
		/// &lt;season&gt; 2, &lt;episode&gt; 5", SeasonEpisodeShortForm "&lt;seasonShort&gt;2,
		/// &lt;episodeShort&gt;5", GenreWithSeasonEpisode "Drama · " followed by the short form.
		/// </summary>
		public void SetEpgTileTitleDescription(ITileMetadataEpg tileMetadata)
		{
			var titleDescription = new StringBuilder(30);
			var epgDescription = new StringBuilder(30);
			var genreWithSeasonEpisode = new StringBuilder(30);
			if (!string.IsNullOrWhiteSpace(tileMetadata.Genre))
			{
				titleDescription.Append(tileMetadata.Genre);
				genreWithSeasonEpisode.Append(tileMetadata.Genre);
				// The separator goes in only if something follows it, so a genre without season or
				// episode ends with no trailing " · ".
				if (!string.IsNullOrWhiteSpace(tileMetadata.SeasonNum) || !string.IsNullOrWhiteSpace(tileMetadata.EpisodeNum))
				{
					titleDescription.Append(" · ");
					genreWithSeasonEpisode.Append(" · ");
				}
			}

			if (!string.IsNullOrWhiteSpace(tileMetadata.SeasonNum))
			{
				titleDescription.Append(this.stringsService.Format("sdk.season") + " " + tileMetadata.SeasonNum);
				epgDescription.Append(this.stringsService.Format("sdk.seasonShort") + tileMetadata.SeasonNum);

				if (!string.IsNullOrWhiteSpace(tileMetadata.EpisodeNum))
				{
					titleDescription.Append(", ");
					epgDescription.Append(", ");
				}
			}

			if (!string.IsNullOrWhiteSpace(tileMetadata.EpisodeNum))
			{
				titleDescription.Append(this.stringsService.Format("sdk.episode") + " " + tileMetadata.EpisodeNum);
				epgDescription.Append(this.stringsService.Format("sdk.episodeShort") + tileMetadata.EpisodeNum);
			}

			var assetModel = tileMetadata as AssetModel;
			if (assetModel != null)
			{
				this.SetAssetMetadata(assetModel, titleDescription);
			}

			tileMetadata.TitleDescription = titleDescription.ToString();
			tileMetadata.SeasonEpisodeShortForm = epgDescription.ToString();
			// Reads the short form just assigned above, so this must stay after that assignment.
			tileMetadata.GenreWithSeasonEpisode = genreWithSeasonEpisode.Append(tileMetadata.SeasonEpisodeShortForm).ToString();
		}

		public void SetFreeAccessType(List<TilePurchaseOption> purchaseOptions, ITileFreeAccessMode tileAvailability)
		{
			// When guests cannot play, IsFreeAccess is left as it was, not set to false.
			if (!this.configurationContainer.Configuration.CanGuestPlay)
            {
                return;
            }

			TilePurchaseOption freeVersion = purchaseOptions?.FirstOrDefault(v => v.PlatformCodename == this.devicePlatform.PlatformCodename);

			// With no purchase option for this platform the flag is also left unchanged.
			if (freeVersion != null)
			{
				int productsCount = freeVersion?.Products?.Count ?? 0;
                // Free only for a free-access-time option with no products; a null product list
                // counts as zero.
                tileAvailability.IsFreeAccess = freeVersion.FreeAccessType == FreeAccessType.FreeAccessTime && productsCount == 0;
			}
		}

		public void SetTileTitle(ITileTitle tileTitle)
		{
			// Empty parts are dropped, so a missing subtitle gives just the title with no
			// separator.
			tileTitle.TitleWithSubtitle = string.Join(
				" · ",
				new List<string>() { tileTitle.Title, tileTitle.SubTitle }.Where(s => !string.IsNullOrEmpty(s)));
        }

		public void SetVodTileTitleDescription(ITileMetadata tileMetadata)
		{
			var titleDescription = new StringBuilder(30);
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

		/// <summary>
		/// Adds " · " before the text only when something is already written; blank text adds
		/// nothing.
		/// </summary>
		private void AddStringToTitleDescription(StringBuilder titleDescription, string stringToAdd)
		{
			if (!string.IsNullOrWhiteSpace(stringToAdd))
			{
				if (titleDescription.Length > 0)
				{
					titleDescription.Append(" · ");
				}

				titleDescription.Append(stringToAdd);
			}
		}

		private void AddSubtitlesToTitleDescription(StringBuilder titleDescription, AssetModel tileMetadata)
		{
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
			// Returns early when no track has a language, so no bare audio label is written.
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
			// A null or zero year is skipped instead of shown.
			this.AddStringToTitleDescription(titleDescription, tileMetadata.Year == null || tileMetadata.Year == 0 ? string.Empty : tileMetadata.Year.ToString());
			this.AddStringToTitleDescription(titleDescription, tileMetadata.Countries);
			this.AddSubtitlesToTitleDescription(titleDescription, tileMetadata);
			this.AddAudioTracksToTitleDescription(titleDescription, tileMetadata);
		}
	}
}
