/*
 * Carries one EPG program's data on top of BaseProgramDataModel: episode and series identifiers,
 * the owning channel and its icons, timing and playback flags, recording options, and collections
 * such as images, people, publication periods and related tiles. Every member is a plain
 * auto-property with no logic, so the code that fills it decides which values are set.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using VellaTix.Sdk.Abstractions.DataModels;
using Dordenor.Video.Contracts.Messages;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class ProgramDataModel : BaseProgramDataModel
    {
        public string SubTitle { get; set; }
        public string EpisodeId { get; set; }
        public string EpisodeNum { get; set; }
        public string SeriesId { get; set; }
        public string SeasonNum { get; set; }
        /// <summary>
        /// Unlike the string identifiers above, ChannelId is a non-nullable int, so an unset
        /// channel reads as 0 rather than null.
        /// </summary>
        public int ChannelId { get; set; }
        public string ChannelName { get; set; }
        public string ChannelIcon { get; set; }
        public bool IsChannelPublished { get; set; }
        public string ChannelIconColorPrimaryUrl { get; set; }
        public string ChannelIconAndroidTvUrl { get; set; }

        /// <summary>
        /// Year and TimeshiftSeconds are nullable so a missing value stays distinct from 0, whereas
        /// DurationSeconds always holds a number.
        /// </summary>
        public int? Year { get; set; }
        public int DurationSeconds { get; set; }
        public int? TimeshiftSeconds { get; set; }
        public bool IsBlackouted { get; set; }
        /// <summary>
        /// Is program live (between start/end)
        /// </summary>
        public bool IsLive { get; set; }
        /// <summary>
        /// Is program previously shown
        /// </summary>
        public bool IsPreviouslyShown { get; set; }
        public bool IsRegionRestrictionEnabled { get; set; }
        public bool IsTimeshiftEnabled { get; set; }
        public bool IsCatchupEnabled { get; set; }

        #region Pvr

        public bool IsNPvrEnabled { get; set; }
        public bool IsLPvrEnabled { get; set; }
        /// <summary>
        /// Reads as 0 when no value is assigned.
        /// </summary>
        public int RecordingId { get; set; }
        public bool IsSeriesRecordingEnabled { get; set; }
        /// <summary>
        /// 'Is Pay Per View' flag from EPG
        /// </summary>
        public bool IsPpv { get; set; }
        /// <summary>
        /// Hide program from EPG display
        /// </summary>
        public bool HideInEpg { get; set; }
        /// <summary>
        /// Is available on canal only view
        /// </summary>
        public bool VisibleOnlyIfBought { get; set; }

        #endregion

        public TileAnalytics Analytics { get; set; }
        /// <summary>
        /// Nothing here ties this list to IsRegionRestrictionEnabled; the flag and the list are set
        /// independently.
        /// </summary>
        public List<TileRegionRestriction> RegionRestrictions { get; set; }


        public DateTimeOffset PublishDate { get; set; }
        public DateTimeOffset EndPublishDate { get; set; }

        /// <summary>
        /// These collections are typed as IEnumerable, so an assigned sequence may be lazy and is
        /// re-evaluated on each enumeration; VodDataModel uses List for the same data.
        /// </summary>
        public IEnumerable<ImageDataModel> Images { get; set; }
        public IEnumerable<CountryDataModel> Countries { get; set; }
        public IEnumerable<CategoryDataModel> Categories { get; set; }
        public IEnumerable<PublicationPeriodDataModel> Publications { get; set; }
        public IEnumerable<ToplistDataModel> Toplists { get; set; }
        /// <summary>
        /// Key - Function codename
        /// </summary>
        public Dictionary<string, List<PersonDataModel>> People { get; set; }

        public List<BaseTileDataModel> RelatedTiles { get; set; }

        /// <summary>
        /// Add media files
        /// </summary>
        public List<MediaFileResult> MediaFiles { get; set; }
    }
}
