/*
 * Data contract for a video-on-demand tile, extending MediaContentTile with descriptive,
 * publication, distribution, region, rating, quality and episode data. Only the subtitle carries
 * logic: its getter passes the stored value through TranslationHelper.Translate together with
 * Translations and the key "Subtitle", while the setter stores the value unchanged. Every other
 * member is a plain auto-property.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Belberel.Vod.Tiles.Contracts
{
	public class VodTile : MediaContentTile
    {
        /// <summary>
        /// Holds the subtitle exactly as it was set; reads go through translation, so this raw
        /// value is only returned if Translate yields it.
        /// </summary>
        private string subtitle;

        public string Subtitle
        {
            // nameof produces the key "Subtitle", so renaming the property would also change the
            // translation key that is looked up.
            get { return TranslationHelper.Translate(Translations, nameof(Subtitle), subtitle); }
            set { subtitle = value; }
        }

        [Obsolete("Use Subtitle as a single word")]
        public string SubTitle { get { return Subtitle; } }

        public int? Year { get; set; }

        public int? DurationSeconds { get; set; }

        public string DistributorName { get; set; }
        public string DistributorCodename { get; set; }
        public List<TilePublicationPeriod> Publication { get; set; }
        public DateTimeOffset PublishDate { get; set; }
        public DateTimeOffset EndPublishDate { get; set; }
        public List<TileCategory> Categories { get; set; }
        public List<TileImage> Images { get; set; }
        public List<TileToplist> Toplists { get; set; }
        public List<string> ProductCodenames { get; set; }
        public bool IsRegionRestrictionEnabled { get; set; }
        public List<TileRegionRestriction> RegionRestrictions { get; set; }
        public List<TilePerson> People { get; set; }
        public List<TileCountry> Countries { get; set; }

        public List<CollectionContentTile> Collections { get; set; }

        public List<BaseTile> RelatedTiles { get; set; }

        public List<MediaFileResult> MediaFiles { get; set; }
        
        public double? FilmwebRating { get; set; }
        
        public List<TileMediaFileTimeMarker> MediaFileTimeMarkers { get; set; }
        
        public int? FacebookLikeCounts { get; set; }

        public int? YoutubeWatchCounts { get; set; }
        
        public List<TileQualityLevel> QualityLevels { get; set; }

        public bool IsEpisode { get; set; }

        public TileSeries Series { get; set; }

        public TileSeason Season { get; set; }

        public TileEpisode NextEpisode { get; set; }

        public TileEpisode PreviousEpisode { get; set; }

        public int? EpisodeNumber { get; set; }

        public DateTimeOffset? PremiereDate { get; set; }

        public int PremiereDateOrder { get; set; }
    }
}
