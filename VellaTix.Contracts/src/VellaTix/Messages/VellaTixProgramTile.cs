using System;
using Dordenor.Video.Epg.Messages;
using Newtonsoft.Json;

namespace VellaTix.Messages
{
    /// <summary>
    /// Programme-level flags for one guide entry. Some keys match the channel tile ("iice", "iine",
    /// "iilpe") but the timeshift keys differ ("iitec"/"iiten" here, "ittec"/"itten" on the
    /// channel).
    /// </summary>
    public class VellaTixProgramTile : EpgProgramTile
    {
        /// <summary>
        /// Czy Catchup włączony
        /// </summary>
        [JsonProperty(PropertyName = "iice")]
        public bool IsCatchupEnabled { get; set; }

        /// <summary>
        /// Czy npvr włączony
        /// </summary>
        [JsonProperty(PropertyName = "iine")]
        public bool IsNpvrEnabled { get; set; }

        /// <summary>
        /// Local recording flag. It shares its key with the channel tile.
        /// </summary>
        [JsonProperty(PropertyName = "iilpe")]
        public bool IsLocalPvrEnabled { get; set; }

        /// <summary>
        /// Series recording flag, found only on the programme tile.
        /// </summary>
        [JsonProperty(PropertyName = "isre")]
        public bool IsSeriesRecordingEnabled { get; set; }

        /// <summary>
        /// Dostęp do treści catchup do kiedy
        /// </summary>
        [JsonProperty(PropertyName = "icat")]
        public DateTimeOffset? CatchupAvailableTo { get; set; }

        /// <summary>
        /// Dostęp do treści catchup od kiedy
        /// </summary>
        [JsonProperty(PropertyName = "icaf")]
        public DateTimeOffset? CatchupAvailableFrom { get; set; }

        /// <summary>
        /// Początek programu w postaci liczby(w godzinach), podobnie jak ograniczenie (z wyjątkiem środka nocy, zawsze liczymy od najmniejszej)
        /// </summary>
        [JsonIgnore]
        public double? StartTimeOfDay { get; set; }

        /// <summary>
        /// koniec programu w postaci liczby(w godzinach), podobnie jak ograniczenie (z wyjątkiem środka nocy, zawsze liczymy od najmniejszej)
        /// </summary>
        [JsonIgnore]
        public double? StopTimeOfDay { get; set; }

        /// <summary>
        /// Czy timeshift włączony dla catchupu
        /// </summary>
        [JsonProperty(PropertyName = "iitec")]
        public bool? IsTimeshiftEnabledForCatchup { get; set; }

        /// <summary>
        /// Czy timeshift włączony dla npvr
        /// </summary>
        [JsonProperty(PropertyName = "iiten")]
        public bool? IsTimeshiftEnabledForNpvr { get; set; }
    }
}
