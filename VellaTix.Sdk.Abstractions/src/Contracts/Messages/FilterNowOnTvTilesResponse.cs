/*
 * Returns now-on-TV channels as data transfer objects, on top of the common response fields.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class FilterNowOnTvTilesResponse : ServiceResponse
    {
        public List<NowOnTvChannelDto> Channels { get; set; }
    }
}
