/*
 * Interface for tiles that expose catch-up info; the using alias fixes which CatchupInfo type is
 * meant.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using CatchupInfo = VellaTix.Contracts.Messages.CatchupInfo;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IVellaTixVodTileDto
    {
        CatchupInfo CatchupInfo { get; set; }
    }
}
