/*
 * Loads the user's favorite VOD tiles each time the view appears, marks every tile as a favorite,
 * lets the permission service and the continue-watching manager update them, and then publishes
 * them as the model's Vods collection. It also listens for the "ToggleFavoriteVod" message and
 * removes a tile from that collection when the toggle reports the asset is no longer a favorite.
 * The subscription is made in the constructor and removed in Dispose, so a disposed controller
 * stops reacting to toggles.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <Summary>
    /// Controller used for visualization of favorite vods.
    /// </Summary>
    public class FavoritesController : BaseController<FavoriteVodsModel>, IAppearingAsync
    {
        private readonly IContinueContentsManager continueContentsManager;
        private readonly IPermissionService permissionService;
        private readonly IUserManager userManager;
        private readonly IVodService vodService;

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoritesController"/> class.
        /// </summary>
        public FavoritesController(IContinueContentsManager continueContentsManager, 
            IPermissionService permissionService,
            IUserManager userManager,
            IVodService vodService)
        {
            this.continueContentsManager = continueContentsManager;
            this.permissionService = permissionService;
            this.userManager = userManager;
            this.vodService = vodService;

            // The subscription stays active until Dispose(true) unsubscribes with the same sender
            // type, argument type and message name; all three must match or the handler keeps
            // firing.
            MessagingCenter.Subscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(
                this,
                "ToggleFavoriteVod",
                (obj, favoriteAsset) => { this.DeleteFavoriteVod(favoriteAsset); });
        }

        /// <inheritdoc/>
        public async Task OnAppearingAsync()
        {
            // The indicator is switched off before the new collection is assigned, so it is hidden
            // while the list is being replaced.
            this.IsLoadingIndicatorVisible = true;
            
            // OfType drops any tile that is not an TalladexListTileModel, so only those are flagged,
            // checked and shown.
            var favoriteVods = (await this.vodService.GetFavoriteVodsAsync("recommended-vod-asset")).OfType<TalladexListTileModel>();

            // favoriteVods is a lazy OfType query that is enumerated again at the next two steps;
            // the flags set here carry over only as long as the awaited result yields the same
            // tile objects each time.
            foreach (var talladexTileModel in favoriteVods)
            {
                talladexTileModel.IsFavorite = true;
            }

            // Permissions and watching progress are applied before the collection is built, so the
            // tiles are shown with them already set.
            await SetStatusesAndPlayButtonAsync(favoriteVods);
            
            this.IsLoadingIndicatorVisible = false;

            // The whole collection is replaced on each appearance, so the list is reloaded in full
            // rather than appended to.
            this.Model.Vods = new ThreadSafeObservableCollection<TalladexListTileModel>(favoriteVods);
        }

        private void DeleteFavoriteVod(IFavoriteAssetModel favoriteAsset)
        {
            // A null asset makes the nullable comparison null rather than false, so it is ignored;
            // only an asset that is definitely no longer a favorite removes a tile.
            if (favoriteAsset?.IsFavorite == false)
            {
                // Tiles are matched by Codename, and only the first match is removed.
                var vodToRemove = this.Model?.Vods?.FirstOrDefault(x => x.Codename == favoriteAsset.Codename);

                if (vodToRemove != null)
                {
                    this.Model.Vods.Remove(vodToRemove);
                }
            }
        }

        private async Task SetStatusesAndPlayButtonAsync(System.Collections.Generic.IEnumerable<IBaseTileModel> tileModels)
        {
            // One call checks every tile and returns results keyed by Codename; a tile with no
            // entry keeps its current permission state.
            var permissions = await this.permissionService.CheckUserPermissionAsync(tileModels.ToList());

            foreach (var vod in tileModels.OfType<TalladexListTileModel>())
            {
                if (permissions.TryGetValue(vod.Codename, out var permission))
                {
                    vod.SetPermissions(permission, this.userManager.IsLoggedIn);
                }
            }

            await this.continueContentsManager.GetAndUpdateWatchingProgressAsync(tileModels);
        }

        #region IDisposable

        private bool disposed;

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so the unsubscribe and
            // base.Dispose run only once.
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (disposing)
            {
                MessagingCenter.Unsubscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(
                    this,
                    "ToggleFavoriteVod");
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
