/*
 * Shows the user's favourite VODs: each appearance reloads them from the VOD service, marks them
 * as favourites and replaces Model.Vods. ToggleFavoriteVod messages from ToggleFavoriteVodCommand
 * remove an item whose favourite flag has been turned off. The message subscription lasts from
 * construction until Dispose.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class FavoriteVodsController :
        BaseController<FavoriteVodsModel>, IAppearingAsync
    {
        private readonly IVodService vodService;

        public FavoriteVodsController(
            IVodService vodService)
        {
            this.vodService = vodService;

            MessagingCenter.Subscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(
                this,
                "ToggleFavoriteVod",
                (sender, arg) => DeleteFavoriteVod(arg));
        }

        public async Task OnAppearingAsync()
        {
            // Items that are not TalladexListTileModel are silently dropped.
            var vods = (await vodService.GetFavoriteVodsAsync("recommended-vod-asset")).OfType<TalladexListTileModel>();

            foreach (var vod in vods)
            {
                vod.IsFavorite = true;
            }

            // A new collection replaces the old one on every appearance; there is no IsLoaded
            // check, so the list is fetched each time the page appears.
            Model.Vods = new ThreadSafeObservableCollection<TalladexListTileModel>(vods);
        }

        private void DeleteFavoriteVod(IFavoriteAssetModel? favoriteAsset)
        {
            // Only an asset reported as no longer favourite is removed; a null asset gives null
            // rather than false, so nothing happens, and only the first item with the same
            // codename is removed.
            if (favoriteAsset?.IsFavorite == false)
            {
                var favoriteVod = Model?.Vods?.FirstOrDefault(x => x.Codename == favoriteAsset.Codename);
                if(favoriteVod != null)
                {
                    Model.Vods.Remove(favoriteVod);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                MessagingCenter.Unsubscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(
                this,
                "ToggleFavoriteVod");

            }
        }
    }
}
