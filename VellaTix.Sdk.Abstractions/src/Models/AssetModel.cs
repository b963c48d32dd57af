/*
 * Holds what a two-asset tile shows for one asset: identity and type, age rating and flags, airing
 * times, watching progress, formatted duration, year, countries, and the audio and subtitle tracks
 * on offer.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// One asset as the two-asset tile models show it.
    /// </summary>
    public class AssetModel : BaseModel
    {
        public string Id { get; set; }
        public string Codename { get; set; }
        public AssetType AssetType { get; set; }
        public int? AgeRating { get; set; }
        public bool IsAdultContent { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsStarred { get; set; }
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
        public double ProgressSeconds { get; set; }
        public double WatchingProgress { get; set; }
        /// <summary>
        /// Duration is kept as text, unlike the numeric progress fields above.
        /// </summary>
        public string Duration { get; set; }
        public int? Year { get; set; }
        public string Countries { get; set; }
        public List<TileMediaTrack> AvailableAudioTracks { get; set; }
        public List<TileMediaTrack> AvailableSubtitles { get; set; }
    }
}
