/*
 * Loads a recommended-content tile list for one navigation entry into the model, with page-by-page
 * loading. SetParameter must run first: it stores the navigation model, builds the layout map that
 * both load paths pass to the recommendation service, and sets the title. On first appearance,
 * tiles come either page by page from a section or in a single call from a toplist codename. On
 * the section path, PaginationModel tracks the position and RequestIncrementalLoading fetches
 * further pages. Once tiles arrive, permissions and watching progress are applied in the
 * background, and disposal stops late results from being added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models.Navigation;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using GetSectionContentArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.GetSectionContentArgs;

namespace VellaTix.Sdk.XF.Controllers
{
    public class RecommendedController : BaseController<RecommendedModel>, IAppearingAsync, IPaginationContent
    {
        private readonly IContinueContentsManager continueContentsManager;
        private readonly IRecommendationService recommendationService;
        private readonly IPermissionService permissionService;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;
        private readonly IPageApiService pageApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITilesLayoutService tilesLayoutService;

        private ToplistNavigationModel toplistNavigationModel;
        /// <summary>
        /// Built in SetParameter with the keys "prg" and "vod", each mapped to the medium-size
        /// layout kind for the navigation entry's image role, and sent with every tile request.
        /// </summary>
        protected Dictionary<string, string> layoutMap;
        private bool disposed;
        private PaginationModel paginationModel;

        public RecommendedController(
            IContinueContentsManager continueContentsManager,
            IRecommendationService recommendationService,
            IPermissionService permissionService,
            IStringsService stringsService,
            IUserManager userManager,
            IPageApiService pageApiService,
            IResponseHandler responseHandler,
            ITilesLayoutService tilesLayoutService)
        {
            this.continueContentsManager = continueContentsManager;
            this.recommendationService = recommendationService;
            this.permissionService = permissionService;
            this.stringsService = stringsService;
            this.userManager = userManager;
            this.pageApiService = pageApiService;
            this.responseHandler = responseHandler;
            this.tilesLayoutService = tilesLayoutService;
            SetCommands();
        }

        /// <summary>
        /// Assigning a value that Equals treats as the current one raises no change notification.
        /// </summary>
        public PaginationModel PaginationModel
        {
            get => paginationModel;
            set
            {
                if (Equals(paginationModel, value)) return;
                paginationModel = value;
                OnPropertyChanged(nameof(PaginationModel));
            }
        }

        /// <summary>
        /// Data loads only while the model is not yet marked loaded and SetParameter has supplied a
        /// navigation model. FinishDataLoad still runs on every appearance, even when nothing was
        /// fetched.
        /// </summary>
        public async Task OnAppearingAsync()
        {
            if (!IsLoaded && toplistNavigationModel != null)
                await PopulateRecommendedAsync().ConfigureAwait(false);

            FinishDataLoad();
        }

        /// <summary>
        /// Must be called before OnAppearingAsync and LoadDataAsync, since both read the stored
        /// navigation model and layout map; a null argument fails here when ImageRole is read.
        /// </summary>
        public virtual void SetParameter(ToplistNavigationModel toplistNavigationModel)
        {
            this.toplistNavigationModel = toplistNavigationModel;

            layoutMap = new Dictionary<string, string>
            {
                ["prg"] =
                    tilesLayoutService.GetLayoutKind("recommended-epg-asset", TileSize.Medium,
                        this.toplistNavigationModel.ImageRole),
                ["vod"] =
                    tilesLayoutService.GetLayoutKind("recommended-vod-asset", TileSize.Medium,
                        this.toplistNavigationModel.ImageRole)
            };

            SetSectionTitle();
        }

        /// <summary>
        /// Requests the next section page, turns the returned tile ids into tiles and appends them,
        /// or replaces the list when forceReload is set.
        /// </summary>
        public async Task LoadDataAsync(bool forceReload = false)
        {
            if (disposed)
                return;

            // An empty tile list or a forced reload restarts paging from the default model, so the
            // request below asks for the first page again instead of continuing.
            if (Model.Tiles?.Count == 0 || forceReload)
                PaginationModel = new PaginationModel(CalleLinConstants.Pagination.DefaultModel);

            var response = await pageApiService.GetSectionContentAsync(new GetSectionContentArgs
            {
                SectionCodename = toplistNavigationModel.SectionCodename,
                Page = PaginationModel.NextPage,
                Limit = PaginationModel.Limit
            }).ConfigureAwait(false);

            List<IBaseTileModel> tiles = null;

            // The response handler decides whether the callback runs; tiles stays null when it
            // doesn't or when no tile ids came back, and the method then ends without changing the
            // list.
            await responseHandler.HandleAsync(response, async () =>
            {
                if (response.ApiResponse?.SectionContent?.TilesIds != null)
                {
                    // Pagination is updated before tiles are built, so a later
                    // RequestIncrementalLoading sees the new current page.
                    PaginationModel.Update(response.ApiResponse.SectionContent.Pagination);
                    tiles = (await recommendationService
                        .GetRecommendationTilesAsync(response.ApiResponse.SectionContent.TilesIds, layoutMap)
                        .ConfigureAwait(false))?.ToList();
                }
            }).ConfigureAwait(false);

            // Checked again after the awaits, because the controller may have been disposed while
            // the request was in flight.
            if (disposed || tiles == null || !tiles.Any()) return;

            // Clearing happens only after a non-empty result, so a forced reload that returns
            // nothing keeps the old tiles.
            if (forceReload)
                Model.Tiles?.Clear();

            Model.Tiles?.AddMany(tiles);

            // Not awaited, so the loading indicator hides before permissions and progress are
            // applied.
            SetStatusesAndPlayButtonAsync(tiles).ExecuteTask();

            IsLoadingIndicatorVisible = false;
        }

        /// <summary>
        /// With CurrentPage 2 and TotalPages 3 a load starts; at 3 of 3 nothing happens. The
        /// toplist path never creates a PaginationModel, so it never pages.
        /// </summary>
        public void RequestIncrementalLoading()
        {
            // The next page is asked for only when the first one has loaded and more pages remain.
            if (IsDataLoadingActive || PaginationModel == null || PaginationModel.CurrentPage == PaginationModel.TotalPages)
            {
                return;
            }

            LoadDataAsync().ExecuteTask();
        }

        /// <summary>
        /// A non-empty title key wins and is formatted through the strings service; otherwise
        /// PageTitle is used as-is.
        /// </summary>
        private void SetSectionTitle()
        {
            if (!string.IsNullOrEmpty(toplistNavigationModel.PageTitleKey))
            {
                Model.Title = stringsService.Format(toplistNavigationModel.PageTitleKey);
                return;
            }

            Model.Title = toplistNavigationModel.PageTitle;
        }

        /// <summary>
        /// A section codename takes precedence over a toplist codename; when both are blank no
        /// tiles load, but the load is still finished.
        /// </summary>
        private async Task PopulateRecommendedAsync()
        {
            StartDataLoad(true);

            if (!string.IsNullOrWhiteSpace(toplistNavigationModel.SectionCodename))
            {
                await LoadDataAsync().ConfigureAwait(false);
            }
            else if (!string.IsNullOrWhiteSpace(toplistNavigationModel.ToplistCodename))
            {
                // The toplist path replaces the whole collection in one call, without pagination.
                Model.Tiles = new ThreadSafeObservableCollection<IBaseTileModel>(
                    await recommendationService
                        .GetRecommendationTilesAsync(toplistNavigationModel.ToplistCodename, layoutMap)
                        .ConfigureAwait(false));

                SetStatusesAndPlayButtonAsync(Model.Tiles).ExecuteTask();
            }

            FinishDataLoad();
        }

        /// <summary>
        /// Only TalladexListTileModel tiles get permissions and watching progress; other tile kinds
        /// are left unchanged.
        /// </summary>
        private async Task SetStatusesAndPlayButtonAsync(IEnumerable<IBaseTileModel> tileModels)
        {
            IList<TalladexListTileModel> tiles;
            // If enumerating the tiles throws InvalidOperationException, as .NET collections do
            // when changed mid-enumeration, the whole update is skipped.
            try
            {
                tiles = tileModels.OfType<TalladexListTileModel>().ToList();
            }
            catch (InvalidOperationException)
            {
                return;
            }

            var tilesPermission = await permissionService.CheckUserPermissionAsync(tiles).ConfigureAwait(false);
            foreach (var tile in tiles)
            {
                // Tiles whose codename is absent from the permission result keep their current
                // permissions.
                if (tilesPermission.TryGetValue(tile.Codename, out var permission))
                    tile.SetPermissions(permission, userManager.IsLoggedIn);
            }

            await continueContentsManager.GetAndUpdateWatchingProgressAsync(tiles, false).ConfigureAwait(false);
        }

        /// <summary>
        /// Setting the flag before base disposal turns repeat calls into no-ops and lets
        /// LoadDataAsync drop results that arrive afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;

            base.Dispose(disposing);
        }
    }
}
