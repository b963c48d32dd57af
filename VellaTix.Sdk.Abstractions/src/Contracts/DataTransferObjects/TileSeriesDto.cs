using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    /// <summary>
    /// The series of a stored season or episode tile.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TileSeriesDto : EmbeddedObject
    {
    }
}
