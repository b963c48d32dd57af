using System;
using Dordenor.Video.Epg.Messages;
using Newtonsoft.Json;

namespace VellaTix.Messages
{
    /// <summary>
    /// Channel-level flags for one guide channel, serialised under short JSON keys. The keys are
    /// the wire contract, so renaming one breaks clients that still read the old key.
    /// </summary>
    public class VellaTixChannelTile : EpgChannelTile
    {
        /// <summary>
        /// Czy catchup włączony
        /// </summary>
        [JsonProperty(PropertyName = "iice")]
        public bool IsCatchupEnabled { get; set; }

        /// <summary>
        /// Data od jakiej dostępny jest catchup
        /// </summary>
        [JsonProperty(PropertyName = "icsd")]
        public DateTimeOffset? CatchupStartDate { get; set; }

        /// <summary>
        /// Dni wsteczne do tyłu dla catchupu
        /// </summary>
        [JsonProperty(PropertyName = "icd")]
        public int CatchupDays { get; set; }

        /// <summary>
        /// Czy nagrania w chmurze włączone
        /// </summary>
        [JsonProperty(PropertyName = "iine")]
        public bool IsNpvrEnabled { get; set; }

        /// <summary>
        /// Czy nagrania lokalne włączone
        /// </summary>
        [JsonProperty(PropertyName = "iilpe")]
        public bool IsLocalPvrEnabled { get; set; }

        /// <summary>
        /// Czy oglądanie archiwum na żywo włączone
        /// </summary>
        [JsonProperty(PropertyName = "v2l")]
        public bool IsVod2Live { get; set; }

        /// <summary>
        /// Czy timeshift włączony dla catchupu
        /// </summary>
        [JsonProperty(PropertyName = "ittec")]
        public bool? IsTimeshiftEnabledForCatchup { get; set; }

        /// <summary>
        /// Czy timeshift włączony dla npvr
        /// </summary>
        [JsonProperty(PropertyName = "itten")]
        public bool? IsTimeshiftEnabledForNpvr { get; set; }
    }
}
