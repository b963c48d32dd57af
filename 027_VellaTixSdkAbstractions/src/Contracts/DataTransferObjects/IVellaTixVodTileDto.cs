using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IVellaTixVodTileDto
    {
        CatchupInfo CatchupInfo { get; set; }
    }
}
