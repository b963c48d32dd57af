/*
 * Describes a tile's settable data: identifiers, type, origin entity id, layout kind, width and
 * height, image role, and an untyped extra payload.
 */
using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Sdk.Abstractions.Models
{
    public interface IBaseTileModel
    {
        string Codename { get; set; }

        string Id { get; set; }

        string Type { get; set; }

        int OriginEntityId { get; set; }

        string MobileLayoutKind { get; set; }

        double TileWidth { get; set; }

        double TileHeight { get; set; }

        ImageRole ImageRole { get; set; }

        object AdditionalData { get; set; }
    }
}
