/*
 * Embedded Realm object that holds a tile's play counts over five spans: total, year, month, week
 * and day. Each property is mapped to a short JSON key and excluded from change notification.
 * Renaming a key stops existing JSON from filling that property.
 */
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TilePlayCounts : EmbeddedObject
    {
        [JsonProperty("pct")]
        [PreserveAttribute]
        [DoNotNotify]
        public int PlayCountTotal { get; set; }

        [JsonProperty("pcy")]
        [PreserveAttribute]
        [DoNotNotify]
        public int PlayCountYear { get; set; }

        [JsonProperty("pcm")]
        [PreserveAttribute]
        [DoNotNotify]
        public int PlayCountMonth { get; set; }

        [JsonProperty("pcw")]
        [PreserveAttribute]
        [DoNotNotify]
        public int PlayCountWeek { get; set; }

        [JsonProperty("pcd")]
        [PreserveAttribute]
        [DoNotNotify]
        public int PlayCountDay { get; set; }
    }
}
