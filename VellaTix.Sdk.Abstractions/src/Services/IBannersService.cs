/*
 * Returns banner tiles for a slot codename asynchronously, with an overload that also takes an
 * override template name. UpdateBanners is synchronous and returns nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBannersService
    {
        Task<IEnumerable<IBannerTileModel>> GetBannersAsync(string slotCodename);

        Task<IEnumerable<IBannerTileModel>> GetBannersAsync(string slotCodename, string overrideTemplateName);

        /// <summary>
        /// Update banner in local storage.
        /// </summary>
        void UpdateBanners(IEnumerable<IBannerTileModel> banners);
    }
}
