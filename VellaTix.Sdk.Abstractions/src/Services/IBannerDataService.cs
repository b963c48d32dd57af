using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// This interface is needed for banners, where can be more types of content,
    /// which will be extended in the future to allow client to plug its own type of content banner.
    /// </summary>
    public interface IBannerDataService
    {
        /// <summary>
        /// Each implementation builds the banner for one content type. layoutKind picks the tile
        /// layout.
        /// </summary>
        IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult, BaseTileDataModel baseTileDataModel, string layoutKind);
    }
}
