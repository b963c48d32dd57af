using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using SlotResult = Dordenor.Video.Banners.Contracts.Messages.SlotResult;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Builds banner tiles from service results.
    /// </summary>
    public interface IBannersFactory
    {
        /// <summary>
        /// Generates <see cref="IBannerTileModel"/> based on input data. Generated data will depend from banner tile result data.
        /// </summary>
        /// <param name="bannerResults">Banners result data from belberel service.</param>
        /// <param name="slotResult">Slot which contains information of which banners should be returned.</param>
        Task<IEnumerable<IBannerTileModel>> CreateBannersAsync(IEnumerable<VellaTixBannerResult> bannerResults, SlotResult slotResult);

        /// <summary>
        /// Creates banners from <see cref="BannersData"/>. Returns dictionary and key is "slot codename".
        /// </summary>
        Task<IDictionary<string, IEnumerable<IBannerTileModel>>> CreateBannersAsync(IEnumerable<BannersData> bannersData);
    }
}
