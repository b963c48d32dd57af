/*
 * Shows one section's favorite VODs as a list that grows page by page. SetParameter has to run
 * first: it stores the section navigation model and builds the layout map used to turn tile ids
 * into tiles, and OnAppearingAsync does nothing until a non-blank section codename is set or once
 * IsLoaded is true. LoadDataAsync asks the page API for the next page of tile ids, turns the "vod"
 * ids into tiles, marks them as favorites and appends them, then starts the permission and
 * watching-progress update without awaiting it. PaginationModel carries the page cursor between
 * calls. A "ToggleFavoriteVod" message for an unfavorited asset removes the matching tile, and
 * Dispose ends that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.Tiles.Contracts;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models.Navigation;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using GetSectionContentArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.GetSectionContentArgs;
using GetSectionContentResponse = VellaTix.Sdk.Abstractions.Contracts.Messages.GetSectionContentResponse;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <Summary>
    /// Controller used for visualization of favorite VOD items.
    /// </Summary>
    public partial class FavoritesSectionController : BaseController<FavoriteVodsModel>, IAppearingAsync, IPaginationContent, IPaginationContentCustomIndicator
    {
        private readonly IContinueContentsManager continueContentsManager;
        private readonly IFavoritesContentManager favoritesContentManager;
        private readonly IPageApiService pageApiService;
        private readonly IPermissionService permissionService;
        private readonly IResponseHandler responseHandler;
		private readonly IUserManager userManager;
		private readonly ITilesLayoutService tilesLayoutService;

		/// <summary>
		/// Set by SetParameter; LoadDataAsync reads its SectionCodename for every request.
		/// </summary>
		private ToplistNavigationModel toplistNavigationModel;
		/// <summary>
		/// Maps a tile type to a layout kind; SetParameter fills only the "vod" entry, which
		/// matches the only id type LoadDataAsync requests.
		/// </summary>
		private Dictionary<string, string> layoutMap;

		/// <summary>
		/// A single indicator tile is created per controller and exposed through
		/// CustomIndicatorTile for its whole lifetime.
		/// </summary>
		private readonly IBaseTileModel customIndicatorTileValue = new VodIndicatorTileModel();
        private PaginationModel paginationModelValue;
        public virtual PaginationModel PaginationModel
        {
            get => this.paginationModelValue;
            // PropertyChanged is raised only when Equals reports a different value, so assigning
            // the same or an equal model notifies nobody.
            set
            {
                if (Equals(this.paginationModelValue, value))
                {
                    return;
                }

                this.paginationModelValue = value;
                this.OnPropertyChanged();
            }
        }
		public IBaseTileModel CustomIndicatorTile => customIndicatorTileValue;

		/// <Summary>
		/// Initializes a new instance of the <see cref="FavoritesSectionController"/> class.
		/// </Summary>
		public FavoritesSectionController(IContinueContentsManager continueContentsManager,
            IFavoritesContentManager favoritesContentManager,
            IPageApiService pageApiService,
            IPermissionService permissionService,
            IResponseHandler responseHandler,
			IUserManager userManager,
			ITilesLayoutService tilesLayoutService)
        {
            this.continueContentsManager = continueContentsManager;
            this.favoritesContentManager = favoritesContentManager;
            this.pageApiService = pageApiService;
            this.permissionService = permissionService;
            this.responseHandler = responseHandler;
			this.userManager = userManager;
			this.tilesLayoutService = tilesLayoutService;

            MessagingCenter.Subscribe<ToggleFavoriteVodCommand, IFavoriteAssetModel>(
                this,
                "ToggleFavoriteVod",
                (_, favoriteAsset) => { this.DeleteFavoriteVod(favoriteAsset); });

            this.SetCommands();
		}

		/// <inheritdoc/>
		public async Task OnAppearingAsync()
		{
			// Skips loading when data is already loaded or when no section has been set, because
			// the request needs a section codename.
			if (this.IsLoaded || this.toplistNavigationModel == null || string.IsNullOrWhiteSpace(this.toplistNavigationModel.SectionCodename))
			{
				return;
			}

            // LoadDataAsync calls FinishDataLoad on each path that returns normally, which ends
            // the load started here.
            this.StartDataLoad(true);
			// Because of ConfigureAwait(false), the rest of LoadDataAsync can resume off the
			// calling thread, including the changes to Vods.
			await this.LoadDataAsync().ConfigureAwait(false);
		}

		/// <inheritdoc/>
		public async Task LoadDataAsync(bool forceReload = false)
        {
            // A controller disposed while a load was pending ends the load without calling the
            // API.
            if (this.disposed)
            {
                this.FinishDataLoad();
                return;
            }

            // The cursor restarts from the default model when the list is empty or a reload is
            // forced; a null Vods compares as not equal to zero, so it only resets when forced.
            if (this.Model.Vods?.Count == 0 || forceReload)
            {
                this.PaginationModel = new PaginationModel(CalleLinConstants.Pagination.DefaultModel);
            }

			// Limit and NextPage come from PaginationModel, so each call asks for the page after
			// the last one received.
			ApiResponseWrapper<GetSectionContentResponse> response = await this.pageApiService.GetSectionContentAsync(new GetSectionContentArgs()
			{
				SectionCodename = this.toplistNavigationModel.SectionCodename,
				Limit = this.PaginationModel.Limit,
				Page = this.PaginationModel.NextPage
			}).ConfigureAwait(false);

            // Stays null if the handler does not run the callback or the response has no tile ids,
            // which the check further down treats as no data.
            System.Collections.Generic.List<TalladexListTileModel> tiles = null;

            await this.responseHandler.HandleAsync(response, async () =>
            {
                var tilesIds = response.ApiResponse?.SectionContent?.TilesIds;
                if (tilesIds != null)
                {
                    // The cursor is advanced from the response before the tiles are fetched, so
                    // the following call requests the next page.
                    this.PaginationModel.Update(response.ApiResponse.SectionContent.Pagination);

                    // Only ids whose Type is "vod" are turned into tiles; ids of any other type on
                    // the page are skipped.
                    var tilesArray = await this.favoritesContentManager.GetFavoritesTilesAsync(
                        tilesIds.Where(t => t.Type == "vod").ToList(),
                        this.layoutMap).ConfigureAwait(false);

                    tiles = tilesArray.OfType<TalladexListTileModel>().ToList();
                }
            }).ConfigureAwait(false);

            // An empty or failed page ends the load without touching Vods or the cursor state
            // beyond what the response already updated.
            if (tiles == null || !tiles.Any())
            {
                this.FinishDataLoad();
                return;
            }

            foreach (var talladexTileModel in tiles)
            {
                talladexTileModel.IsFavorite = true;
            }

            // AddMany appends, so pages accumulate; when Vods is null nothing is added but the
            // status update still starts.
            this.Model.Vods?.AddMany(tiles);
			// The update task is handed to ExecuteTask rather than awaited by this method.
			this.SetStatusesAndPlayButtonAsync(tiles).ExecuteTask();
			this.FinishDataLoad();
		}

		/// <inheritdoc />
		public void SetParameter(ToplistNavigationModel navigationModel)
		{
			this.toplistNavigationModel = navigationModel;
			this.Model.Title = navigationModel.PageTitle;

			// The "vod" layout uses the "recommended-vod-asset" tile style at regular size with
			// the image role from the navigation model.
			this.layoutMap = new Dictionary<string, string>
			{
				["vod"] = this.tilesLayoutService.GetLayoutKind(
					"recommended-vod-asset",
					TileSize.Regular,
					navigationModel.ImageRole)
			};
		}

		private void DeleteFavoriteVod(IFavoriteAssetModel favoriteAsset)
        {
            // A null asset yields null rather than false and is ignored; only an asset no longer
            // marked as a favorite removes a tile, matched on Codename and first match only.
            if (favoriteAsset?.IsFavorite == false)
            {
                var vodToRemove = this.Model?.Vods?.FirstOrDefault(x => x.Codename == favoriteAsset.Codename);

                if (vodToRemove != null)
                {
                    this.Model.Vods.Remove(vodToRemove);
                }
            }
        }

        private async Task SetStatusesAndPlayButtonAsync(System.Collections.Generic.IEnumerable<TalladexListTileModel> tileModels)
        {
            System.Collections.Generic.IList<TalladexListTileModel> tiles;
            // If enumerating the input throws InvalidOperationException, the method returns
            // without changing any tile.
            try
            {
                tiles = tileModels.ToList();
            }
            catch (InvalidOperationException)
            {
                return;
            }

            // A single call checks all tiles; results are keyed by Codename, and a tile with no
            // entry keeps its current permission state.
            var permissions = await this.permissionService.CheckUserPermissionAsync(tiles).ConfigureAwait(false);

            foreach (var vod in tiles)
            {
                if (permissions.TryGetValue(vod.Codename, out var permission))
                {
                    vod.SetPermissions(permission, this.userManager.IsLoggedIn);
                }
            }

            // Watching progress is updated only after all permissions have been applied.
            await this.continueContentsManager.GetAndUpdateWatchingProgressAsync(tileModels).ConfigureAwait(false);
        }

        #region IDisposable

        private bool disposed;

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the unsubscribe and base.Dispose run once.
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
