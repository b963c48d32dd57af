using Newtonsoft.Json;
using PropertyChanged;
using Realms;
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Realm embedded object, stored only inside its parent record; short JSON names keep cached
    /// payloads small.
    /// </summary>
    public class TileBlackoutPeriod : EmbeddedObject
    {
        /// <summary>
        ///     Recipient platform specification (empty for all platforms)
        /// </summary>
        [JsonProperty("pc")]
        [PreserveAttribute]
        [DoNotNotify]
        public string PlatformCodename { get; set; }

        /// <summary>
        ///     start of Time blackout period
        /// </summary>
        [JsonProperty("f")]
        [PreserveAttribute]
        [DoNotNotify]
        public DateTimeOffset From { get; set; }

        /// <summary>
        ///     end of Time blackout period
        /// </summary>
        [JsonProperty("t")]
        [PreserveAttribute]
        [DoNotNotify]
        public DateTimeOffset To { get; set; }
    }
}
