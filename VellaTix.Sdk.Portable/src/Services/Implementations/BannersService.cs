/*
 * Loads the banners for one slot and turns them into tile models with schedule details.
 * GetBannersAsync requests the slot from the banners API. Inside the response handler's success
 * callback, it builds tiles through the factory from the returned slot, with its template replaced
 * if an override is given. UpdateBanners then writes each scheduled tile's date description and
 * progress against ServerTime.Now. If the handler never runs the callback, an empty sequence goes
 * through UpdateBanners and is returned.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannersService : IBannersService
    {
        private readonly IBannersApiService bannersApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IBannersFactory bannersFactory;
        private readonly IDayFormatService dayFormatService;

        private const double ratio = (double)16 / 9;

        public BannersService(IBannersApiService bannersApiService, IResponseHandler responseHandler, IBannersFactory bannersFactory, IDayFormatService dayFormatService)
        {
            this.bannersApiService = bannersApiService;
            this.responseHandler = responseHandler;
            this.bannersFactory = bannersFactory;
            this.dayFormatService = dayFormatService;
        }

        public async Task<IEnumerable<IBannerTileModel>> GetBannersAsync(string slotCodename)
        {
            // An empty override keeps the template sent by the server.
            return await GetBannersAsync(slotCodename, string.Empty);
        }

        public async Task<IEnumerable<IBannerTileModel>> GetBannersAsync(string slotCodename, string overrideTemplateName)
        {
            IEnumerable<IBannerTileModel> banners = Enumerable.Empty<IBannerTileModel>();

            var input = new Dordenor.Video.Banners.Contracts.Messages.GetBannersArgs
            {
                SlotCodename = slotCodename
            };

            var response = await bannersApiService.GetBannersAsync(input);
            await responseHandler.HandleAsync(response, async () =>
            {
                // A missing slot becomes a default SlotResult, so the template override and the
                // factory always get an object to work with.
                var localSlot = response.ApiResponse.Slot ?? new Dordenor.Video.Banners.Contracts.Messages.SlotResult();

                if (!string.IsNullOrWhiteSpace(overrideTemplateName))
                {
                    localSlot.Template = overrideTemplateName;
                }

                banners = await bannersFactory.CreateBannersAsync(response.ApiResponse.Banners, localSlot);
            });

            UpdateBanners(banners);

            return banners;
        }

        /// <summary>
        /// Public, so callers can refresh tiles as time moves on; tiles lacking either Start or
        /// Stop are skipped and keep their current values.
        /// </summary>
        public void UpdateBanners(IEnumerable<IBannerTileModel> banners)
        {
            foreach (var slot in banners)
            {
                if (!slot.Start.HasValue || !slot.Stop.HasValue)
                    continue;

                var now = ServerTime.Now;
                // Any tile that has started counts as live, even after it has stopped: with Start
                // 10:00, Stop 11:00 and now 12:00, it gets the live description and zero progress.
                if (slot.Start.Value <= now)
                {
                    slot.AssetDateDescription = dayFormatService.GetAssetDay(slot.Start.Value, slot.Stop.Value, isLive: true);
                }
                else
                {
                    slot.AssetDateDescription = dayFormatService.GetAssetDay(slot.Start.Value, slot.Stop.Value, isSoon: true);
                }

                // Progress is set only while now lies between Start and Stop, both ends included;
                // otherwise it is reset to 0.
                if (slot.Start.Value <= now && slot.Stop.Value >= now)
                {
                    slot.ProgressSeconds = Utils.EpgUtil.GetProgressValue(slot.Start.Value, slot.Stop.Value);
                }
                else
                {
                    slot.ProgressSeconds = 0;
                }
            }
        }
    }
}
