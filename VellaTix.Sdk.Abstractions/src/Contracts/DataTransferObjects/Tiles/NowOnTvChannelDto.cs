using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    /// <summary>
    /// A channel of the now-on-TV filter answer.
    /// </summary>
    public class NowOnTvChannelDto
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public int OriginEntityId { get; set; }
        public string Codename { get; set; }
        public List<BaseProgramTileResultDto> Programs { get; set; }
    }
}
