using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// A programme of the TV guide (the channel and hour cells): the tile type of the guide's layouts
    /// (EpgTilesConfiguration), filled from a ProgramDataModel by EpgProfile. The tile state (times,
    /// permissions, recording, progress) is TalladexBaseTileModel's; these are the guide's texts and the
    /// play data of ITvGuideTileModel.
    /// </summary>
    public class TvGuideTileModel : TalladexBaseTileModel, ITvGuideTileModel
    {
        public bool CanRecordNetworkPvr { get; set; }
        public bool CanRecordLocalPvr { get; set; }
        public TvGuideCellType CellType { get; set; } = TvGuideCellType.ChannelCell;
        public bool HasBeenWatched { get; set; }

        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string TitleWithSubtitle { get; set; }
        public string SeasonEpisodeShortForm { get; set; }
        public string GenreWithSeasonEpisode { get; set; }
        public string EpisodeNumber { get; set; }
        public string SeasonNumber { get; set; }
        public string Genre { get; set; }
        public string MainGenre { get; set; }
        public IEnumerable<string> GenreCodenames { get; set; }
        public string TitleDescription { get; set; }
        public string Description { get; set; }
        public string SeriesDescription { get; set; }
        public string AgeRatingDescription { get; set; }

        /// <summary>The base's age rating is read-only; the guide's tile takes it from the programme.</summary>
        public new int? AgeRating { get; set; }

        /// <summary>The start as the cells show it (HH:mm), and the programme's time span.</summary>
        public string StartTime { get; set; }
        public string AssetTime { get; set; }
        public string HourAssetCellDescription { get; set; }
        public string TimeGenreDescription { get; set; }
        public string CoverUrl { get; set; }
        public string MetadataImage { get; set; }
        public bool IsNoTimeshiftIconConfigurationVisible { get; set; }

        public bool CanWatchAsset { get; set; }
        public int DurationSeconds { get; set; }
        public bool IsNuragoEnabled { get; set; }
        public bool IsTimeshiftEnabled { get; set; }
        public int StartPosition { get; set; }
        public int? TimeshiftSeconds { get; set; }
        public List<TileMediaTrack> AvailableAudioTracks { get; set; }
        public List<TileMediaTrack> AvailableSubtitles { get; set; }
        public List<TileQualityDataModel> QualityLevels { get; set; }

        public BelberelNavigationModel AssetNavigationParameter => new BelberelNavigationModel(Id);
    }
}
