using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    /// <summary>
    /// An episode summary of a stored series tile.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TileEpisodeDto : EmbeddedObject
    {
    }
}
