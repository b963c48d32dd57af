/*
 * Data-only tile for an episode that adds numbering, one image, a publish window, texts and region
 * restrictions to what BaseTile carries.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// An episode as referenced from series and season tiles.
    /// </summary>
    public class TileEpisode : BaseTile
    {
        /// <summary>
        /// Both numbers are nullable, so an episode can carry no season number or no episode
        /// number.
        /// </summary>
        public int? EpisodeNumber { get; set; }

        public int? SeasonNumber { get; set; }

        public TileImage Image { get; set; }

        public DateTimeOffset PublishDate { get; set; }

        public DateTimeOffset? EndPublishDate { get; set; }

        public string Title { get; set; }

        public string ShortDescription { get; set; }

        public string Subtitle { get; set; }

        public bool IsRegionRestrictionEnabled { get; set; }

        public List<TileRegionRestriction> RegionRestrictions { get; set; }
    }
}
