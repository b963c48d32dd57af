/*
 * Realm-embedded entry in a collection, pointing to a tile by TileId and ordered by OrderNumber.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

using Realms;

public partial class CollectionContentTileDto : EmbeddedObject
{
    public int Id { get; set; }

    public string Codename { get; set; }

    public string TileId { get; set; }

    public string Title { get; set; }

    public int OrderNumber { get; set; }
}
