/*
 * Describes one channel program for tile and EPG data, mostly serialized with short "pr"-prefixed
 * JSON keys. It carries channel details, catch-up, recording, PPV and timeshift settings, media
 * tracks and files, people, purchase options and region restrictions. Nullable members keep a
 * missing value apart from zero, while plain bool and int members fall back to false and 0 when
 * their key is missing.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// JSON keys must stay unique across this class and BaseProgramDataModel, since Newtonsoft
    /// rejects two members mapped to the same name.
    /// </summary>
    public class ProgramDataModel : BaseProgramDataModel
    {
        /// <summary>
        /// Null when no rating is sent, which differs from a rating of 0.
        /// </summary>
        [JsonProperty("prar")]
        public int? AgeRating { get; set; }

        [JsonProperty("pra")]
        public TileAnalytics Analytics { get; set; }

        [JsonProperty("praat")]
        public List<TileMediaTrack> AvailableAudioTracks { get; set; }

        [JsonProperty("pras")]
        public List<TileMediaTrack> AvailableSubtitles { get; set; }

        /// <summary>
        /// Both catch-up bounds are nullable, so either one can be missing on its own.
        /// </summary>
        [JsonProperty("prcaf")]
        public DateTimeOffset? CatchupAvailableFrom { get; set; }

        [JsonProperty("prcat")]
        public DateTimeOffset? CatchupAvailableTo { get; set; }

        [JsonProperty("prca")]
        public List<CategoryDataModel> Categories { get; set; }

        /// <summary>
        /// Defaults to 0 when "prci" is missing, so 0 cannot be told apart from an absent channel
        /// id.
        /// </summary>
        [JsonProperty("prci")]
        public int ChannelId { get; set; }

        [JsonProperty("prcn")]
        public string ChannelName { get; set; }

        [JsonProperty("prcic")]
        public string ChannelIcon { get; set; }

        [JsonProperty("prco")]
        public List<CountryDataModel> Countries { get; set; }

        /// <summary>
        /// A plain int, so a missing "prds" reads as a duration of 0 seconds.
        /// </summary>
        [JsonProperty("prds")]
        public int DurationSeconds { get; set; }

        /// <summary>
        /// Episode and season numbers are strings here, kept as sent rather than parsed to numbers.
        /// </summary>
        [JsonProperty("pren")]
        public string EpisodeNumber { get; set; }

        [JsonProperty("prhad")]
        public bool HasAudioDescription { get; set; }

        [JsonProperty("prhs")]
        public bool HasSubtitles { get; set; }

        [JsonProperty("prhie")]
        public bool HideInEpg { get; set; }

        [JsonProperty("priac")]
        public bool IsAdultContent { get; set; }

        [JsonProperty("prib")]
        public bool IsBlackouted { get; set; }

        [JsonProperty("price")]
        public bool IsCatchupEnabled { get; set; }

        [JsonProperty("prisp")]
        public bool IsChannelPublished { get; set; }
        
        /// <summary>
        /// Defaults to false, so a payload without "prhsl" reports no sign language; only an
        /// explicit true sets it.
        /// </summary>
        [JsonProperty("prhsl")]
        public bool HasSignLanguage { get; set; }

        [JsonProperty("pril")]
        public bool IsLive { get; set; }

        [JsonProperty("prilev")]
        public bool IsLiveEvent { get; set; }

        [JsonProperty("prile")]
        public bool IsLPvrEnabled { get; set; }

        [JsonProperty("pri")]
        public List<ImageDataModel> Images { get; set; }

        [JsonProperty("prine")]
        public bool IsNPvrEnabled { get; set; }
        
        /// <summary>
        /// These two flags have no JsonProperty, so they are written under their C# names rather
        /// than a short "pr" key, unless the serializer's naming strategy changes them.
        /// </summary>
        public bool IsTimeshiftEnabledForNpvr { get; set; }
        public bool IsTimeshiftEnabledForCatchup { get; set; }

        [JsonProperty("prip")]
        public bool IsPpv { get; set; }

        [JsonProperty("prirre")]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty("prisre")]
        public bool IsSeriesRecordingEnabled { get; set; }

        [JsonProperty("prite")]
        public bool IsTimeshiftEnabled { get; set; }

        [JsonProperty("prmf")]
        public List<MediaFileDataModel> MediaFiles { get; set; }

        [JsonProperty("prot")]
        public string OriginalTitle { get; set; }

        [JsonProperty("prql")]
        public List<TileQualityDataModel> QualityLevels { get; set; }

        /// <summary>
        /// Groups people into lists under string keys.
        /// </summary>
        [JsonProperty("prp")]
        public Dictionary<string, List<PersonDataModel>> People { get; set; }

        [JsonProperty("prpo")]
        public List<TilePurchaseOptionDataModel> PurchaseOptions { get; set; }

        /// <summary>
        /// Same for both PPV player availability bounds: no short key, and null when not set.
        /// </summary>
        public DateTimeOffset? PpvPlayerAvailabilityEndDate { get; set; }
        public DateTimeOffset? PpvPlayerAvailabilityStartDate { get; set; }

        /// <summary>
        /// Defaults to 0 when "prri" is missing.
        /// </summary>
        [JsonProperty("prri")]
        public int RecordingId { get; set; }

        [JsonProperty("prrr")]
        public List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }

        [JsonProperty("prsn")]
        public string SeasonNumber { get; set; }

        [JsonProperty("prsi")]
        public string SeriesId { get; set; }

        [JsonProperty("prsd")]
        public string ShortDescription { get; set; }

        [JsonProperty("prtd")]
        public string TinyDescription { get; set; }

        [JsonProperty("prs")]
        public string Subtitle { get; set; }

        /// <summary>
        /// Null when not sent, which differs from an explicit 0 seconds of timeshift.
        /// </summary>
        [JsonProperty("prts")]
        public int? TimeshiftSeconds { get; set; }

        [JsonProperty("prt")]
        public string Title { get; set; }

        /// <summary>
        /// Null when the year is not sent.
        /// </summary>
        [JsonProperty("pry")]
        public int? Year { get; set; }
    }
}
