/*
 * Collects what playing one asset needs: base tile, channel, timing, free-access mode, audio,
 * subtitle and quality options, asset type and watched state. It adds age rating, description,
 * genres, duration, start position and timeshift data. GenreCodenames is the only get-only member
 * declared here, so implementers must compute or fix it.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IPlayAssetModel : IBaseTileModel, IBaseChannelData, ITileTiming, ITileFreeAccessMode, ITileMediaOptions, IAssetType, IHasBeenWatched
    {
        int? AgeRating { get; set; }
        string AgeRatingDescription { get; set; }
        bool CanWatchAsset { get; set; }
        string MetadataImage { get; set; }
        string Description { get; set; }
        int DurationSeconds { get; set; }
        string Genre { get; set; }
        bool IsNuragoEnabled { get; set; }
        bool IsTimeshiftEnabled { get; set; }
        string MainGenre { get; set; }
        IEnumerable<string> GenreCodenames { get; }
        string SeriesDescription { get; set; }
        string Title { get; set; }
        string Subtitle { get; set; }
        int StartPosition { get; set; }
        /// <summary>
        /// Nullable, and kept apart from the IsTimeshiftEnabled flag.
        /// </summary>
        int? TimeshiftSeconds { get; set; }
    }
}
