namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    /// <summary>
    /// A stored channel tile: its identity, images and EPG data, and the channel flags.
    /// </summary>
    public interface IVellaTixChannelTileDto : IBaseTileDto, IEpgChannelTileDto, DataTransferObjects.IVellaTixChannelTileDto
    {
        string Title { get; set; }
    }
}
