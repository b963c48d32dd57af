/*
 * Holds one episode row: identity, titles, episode number, publish and premiere dates, progress
 * and watched flags, region rules, and how its play button looks. Two commands let the row play
 * the episode or open it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// One episode row of a series page.
    /// </summary>
    public class TalladexUserTileEpisodeModel : BaseModel
    {
        public string Id { get; set; }
        public string Codename { get; set; }
        public string Type { get; set; }
        public int OriginEntityId { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public int? EpisodeNumber { get; set; }
        public DateTimeOffset PublishDate { get; set; }
        public DateTimeOffset? EndPublishDate { get; set; }
        public DateTimeOffset? PremiereDate { get; set; }
        /// <summary>
        /// Nullable, so an episode with no recorded progress differs from one at zero seconds.
        /// </summary>
        public int? ProgressSeconds { get; set; }
        public double WatchingProgress { get; set; }
        public bool HasBeenWatched { get; set; }
        public bool IsWatched { get; set; }
        public bool HasPlayableStream { get; set; }
        public bool IsAllowedInRegion { get; set; }
        public bool IsRegionRestrictionEnabled { get; set; }
        /// <summary>
        /// The restriction list sits beside the flags that say whether region restriction applies
        /// and whether the user is allowed.
        /// </summary>
        public IList<TileRegionRestriction> RegionRestrictions { get; set; }
        public bool IsPlayButtonVisible { get; set; }
        public bool IsSeparatorVisible { get; set; }
        public PlayButtonType PlayButtonType { get; set; }
        public string PlayButtonColor { get; set; }
        public ICommand PlayEpisodeCommand { get; set; }
        public ICommand GoToEpisodeCommand { get; set; }
    }
}
