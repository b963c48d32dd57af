/*
 * Program data in the EPG as a MediaContentResult: subtitle, an optional int Date, episode and
 * season numbers, repeat, live, blackout and Ppv flags, the channel's codename and id, and the
 * broadcast window and duration.
 */
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class ProgramResult : MediaContentResult
    {
        /// <summary>
        /// A plain SubTitle with no translation, unlike EpgProgramTile.Subtitle, serialized under
        /// pst.
        /// </summary>
        [JsonProperty(PropertyName = "pst")]
        public string SubTitle { get; set; }

        [JsonProperty(PropertyName = "pd")]
        public int? Date { get; set; }

        [JsonProperty(PropertyName = "pen")]
        public string EpisodeNumber { get; set; }

        [JsonProperty(PropertyName = "psn")]
        public string SeasonNumber { get; set; }

        [JsonProperty(PropertyName = "pips")]
        public bool IsPreviouslyShown { get; set; }

        [JsonProperty(PropertyName = "pil")]
        public bool IsLive { get; set; }

        [JsonProperty(PropertyName = "pib")]
        public bool IsBlackouted { get; set; }

        /// <summary>
        /// КОДОВОЕ_ИМЯ_КАНАЛА
        /// </summary>
        [JsonProperty(PropertyName = "pchc")]
        public string ChannelCodename { get; set; }

        /// <summary>
        /// ИДЕНТИФИКАТОР_КАНАЛА
        /// </summary>
        [JsonProperty(PropertyName = "pchid")]
        public int ChannelId { get; set; }

        /// <summary>
        /// Время начала трансляции программы
        /// </summary>
        [JsonProperty(PropertyName = "ps")]
        public DateTimeOffset Start { get; set; }

        /// <summary>
        /// Время окончания трансляции программы
        /// </summary>
        [JsonProperty(PropertyName = "pf")]
        public DateTimeOffset Stop { get; set; }

        /// <summary>
        /// Продолжительность программы
        /// </summary>
        [JsonProperty(PropertyName = "pdu")]
        public TimeSpan? Duration { get; set; }

        /// <summary>
        /// IsPpv uses pippv. Stop above shares the key pf with BaseProgramTileResult.From, and
        /// Duration is a separate nullable TimeSpan not computed from Start and Stop: a 20:00 to
        /// 21:30 program reads 1:30 only if the producer sets it so.
        /// </summary>
        [JsonProperty(PropertyName = "pippv")]
        public bool IsPpv { get; set; }
    }
}
