/*
 * Turns a banner result into a plain banner tile model. CreateBanner ignores the tile data it
 * receives and hands off to CreateStandardBannerModel, which copies the banner fields and fills
 * blank ones from fallbacks. Subclasses call the protected builder and use the shared strings
 * service, then add content fields to the model it returns.
 */
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.Tiles.Contracts.Data;
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Portable.Utils;
using Dordenor.Video.Banners.Contracts.Messages;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Builds the plain banner tile. Subclasses may override CreateBanner to add content details.
    /// </summary>
    public class BannerDataService : IBannerDataService
    {
        protected readonly IStringsService stringsService;

        public BannerDataService(IStringsService stringsService)
        {
            this.stringsService = stringsService;
        }

        /// <summary>
        /// Only the layout kind is used here; the tile data is accepted for overrides, so a null
        /// tile still yields a banner.
        /// </summary>
        public virtual IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult, BaseTileDataModel baseTileDataModel, string layoutKind)
        {
            return CreateStandardBannerModel(bannerResult, layoutKind);
        }

        protected BannerTileModel CreateStandardBannerModel(VellaTixBannerResult bannerResult, string layoutKind)
        {
            // A blank or whitespace button text becomes the localised see-more string. A blank
            // button link falls back to the banner's main link, which may itself be empty. The
            // numeric id is stored as a string.
            return new BannerTileModel()
            {
                ButtonText = !string.IsNullOrWhiteSpace(bannerResult.ButtonText) ?
                    bannerResult.ButtonText :
                    stringsService.Format("sdk.bannerButtonSeeMore"),
                ButtonUrl = !string.IsNullOrWhiteSpace(bannerResult.ButtonUrl) ?
                    bannerResult.ButtonUrl :
                    bannerResult.LinkUrl,
                Codename = bannerResult.Codename,
                Id = bannerResult.Id.ToString(),
                ImageUrl = bannerResult.ImageUrl,
                IsButtonEnabled = bannerResult.ButtonEnabled,
                LinkUrl = bannerResult.LinkUrl,
                MobileLayoutKind = layoutKind,
                Name = bannerResult.Name,
                Text = bannerResult.Text,
                Title = bannerResult.Title
            };
        }

    }
}
