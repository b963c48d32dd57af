/*
 * Realm embedded object holding tile analytics settings. Its single flag travels as nur and is
 * kept out of the generated change notifications.
 */
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Preserve(AllMembers = true)]
    public class TileAnalytics : EmbeddedObject
    {
        [JsonProperty(PropertyName = "nur")]
        [PropertyChanged.DoNotNotify]
        public bool IsNuragoEnabled { get; set; }
    }
}
