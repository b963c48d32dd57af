using Dordenor.Modules.Mobile.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Minimum contract common to every tile, so lists can mix tile kinds.
    /// </summary>
    public interface IBaseTileModel
    {
        string Codename { get; set; }
        string Id { get; set; }
        string Type { get; set; }

        /// <summary>
        /// Represents identitification for custom data sources.
        /// Could be channel ID in case of EPG, contentID in case of VOD.
        /// </summary>
        int OriginEntityId { get; set; }
        /// <summary>
        /// Chooses the mobile layout, so together with TileWidth and TileHeight it decides how the
        /// tile is measured.
        /// </summary>
        string MobileLayoutKind { get; set; }
        double TileWidth { get; set; }
        double TileHeight { get; set; }
        ImageRole ImageRole { get; set; }
        /// <summary>
        /// Untyped extra payload, so consumers must know what to cast it to.
        /// </summary>
        object AdditionalData { get; set; }
    }
}
