/*
 * Response listing channels, each a BaseTileResult extended with its programs as
 * BaseProgramTileResult items; neither list has an explicit JSON key.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Messages;
using Newtonsoft.Json;

namespace Dordenor.Video.Epg.Messages
{
    public class FilterNowOnTvTilesResponse : ServiceResponse
    {
        public List<NowOnTvChannel> Channels { get; set; }
    }

    public class NowOnTvChannel : BaseTileResult
    {
        public List<BaseProgramTileResult> Programs { get; set; }
    }
}
