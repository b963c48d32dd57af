using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using GetBannersArgs = Dordenor.Video.Banners.Contracts.Messages.GetBannersArgs;
using SlotResult = Dordenor.Video.Banners.Contracts.Messages.SlotResult;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// A banner slot as the server answers it (the slot and its banner results, before any tile is built),
    /// the same call as the banners service's. A missing slot becomes an empty one so an override template
    /// can still be set; a failed request gives null (the response handler reports it).
    /// </summary>
    public class BannersRepository : IBannersService
    {
        private readonly IBannersApiService bannersApiService;
        private readonly IResponseHandler responseHandler;

        public BannersRepository(IBannersApiService bannersApiService, IResponseHandler responseHandler)
        {
            this.bannersApiService = bannersApiService;
            this.responseHandler = responseHandler;
        }

        public Task<BannersData> GetBannersAsync(string slotCodename) => GetBannersAsync(slotCodename, string.Empty);

        public async Task<BannersData> GetBannersAsync(string slotCodename, string overrideTemplateName)
        {
            var response = await bannersApiService.GetBannersAsync(new GetBannersArgs { SlotCodename = slotCodename }).ConfigureAwait(false);
            BannersData result = null;
            await responseHandler.HandleAsync(response, () =>
            {
                var slot = response.ApiResponse.Slot ?? new SlotResult();
                if (!string.IsNullOrWhiteSpace(overrideTemplateName))
                    slot.Template = overrideTemplateName;
                result = new BannersData(slot, response.ApiResponse.Banners?.ToList() ?? new System.Collections.Generic.List<VellaTix.Contracts.Messages.VellaTixBannerResult>());
            }).ConfigureAwait(false);
            return result;
        }
    }
}
