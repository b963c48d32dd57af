using System.Collections.Generic;
using System.Linq;
using Autofac.Features.Indexed;
using Realms;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    /// <summary>
    /// Writes a slot's banners into the live data realm, each as its own asset (under
    /// <see cref="BannerId"/>) carrying the banner's fields over a copy of the content it points
    /// to (when that tile is in the realm), sized by the layout of the slot's template.
    /// </summary>
    public class BannersLiveDataFactory : IBannersLiveDataFactory
    {
        private readonly IIndex<BannerDataServiceType, IBannerDataService> bannerDataServices;
        private readonly IIndex<string, IBannerLayoutSizeService> bannerLayoutServices;

        public BannersLiveDataFactory(IIndex<BannerDataServiceType, IBannerDataService> bannerDataServices,
            IIndex<string, IBannerLayoutSizeService> bannerLayoutServices)
        {
            this.bannerDataServices = bannerDataServices;
            this.bannerLayoutServices = bannerLayoutServices;
        }

        /// <summary>The live data key of a banner of a slot (banners of two slots may point to the same tile).</summary>
        public static string BannerId(string slotCodename, VellaTixBannerResult banner) => $"banner.{slotCodename}.{banner.Id}";

        /// <summary>The banner layout of a slot template (one of <see cref="CalleLinConstants.Banners.Layout"/>); a template no layout names shows as a list.</summary>
        public static string LayoutOf(string template)
        {
            var layouts = new[]
            {
                CalleLinConstants.Banners.Layout.BannerExtravaganza, CalleLinConstants.Banners.Layout.BannerPanorama, CalleLinConstants.Banners.Layout.BannerList,
                CalleLinConstants.Banners.Layout.BannerPhoto, CalleLinConstants.Banners.Layout.BannerCategories, CalleLinConstants.Banners.Layout.BannerWithChildren,
            };
            return layouts.FirstOrDefault(l => string.Equals(l, template, System.StringComparison.OrdinalIgnoreCase)) ?? CalleLinConstants.Banners.Layout.BannerList;
        }

        public void CreateBannersForSlot(BannersData bannersData, int numberOfBannerPerSlot, Realm realm)
        {
            var slot = bannersData?.SlotResult?.Codename;
            if (slot == null)
                return;
            var banners = (bannersData.Banners ?? new List<VellaTixBannerResult>()).Where(b => b != null)
                .Take(numberOfBannerPerSlot > 0 ? numberOfBannerPerSlot : int.MaxValue).ToList();
            // The banner's own fields over its content are written by the base banner data service.
            bannerDataServices.TryGetValue(BannerDataServiceType.WithoutContent, out var service);
            if (!(service is BannerDataService dataService))
                return;
            bannerLayoutServices.TryGetValue(LayoutOf(bannersData.SlotResult.Template), out var layoutService);
            var size = layoutService?.GetBannerSize(banners.Count);

            realm.Write(() =>
            {
                foreach (var banner in banners)
                {
                    var content = string.IsNullOrEmpty(banner.TileId) ? null : realm.Find<AssetLiveData>(banner.TileId);
                    var bannerAsset = dataService.CreateBannerLiveData(banner, content);
                    bannerAsset.Id = BannerId(slot, banner);
                    bannerAsset.Type = content?.Type ?? "banner";
                    if (size != null)
                    {
                        bannerAsset.TileWidth = size.Value.Width;
                        bannerAsset.TileHeight = size.Value.Height;
                    }
                    realm.Add(bannerAsset, update: true);
                }
            });
        }
    }
}
