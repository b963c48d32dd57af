/*
 * Extends BaseTileResult with a program's time window, From and To, written to JSON under the
 * short keys pf and pt.
 */
using Dordenor.Belberel.Tiles.Messages;
using Newtonsoft.Json;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class BaseProgramTileResult : BaseTileResult
    {
        [JsonProperty(PropertyName = "pf")]
        public DateTimeOffset From { get; set; }

        [JsonProperty(PropertyName = "pt")]
        public DateTimeOffset To { get; set; }
    }
}
