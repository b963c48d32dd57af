/*
 * Loads one carousel section's content page by page and exposes it as an observable list of
 * assets, laid out according to the section's image role. SetParameter must run first: it stores
 * the carousel data, the title and the layout. OnAppearingAsync then copies the codename and type
 * and loads the first page if nothing is loaded yet. For each page, the page API is queried, the
 * returned tiles are synced through the live-data repository, and the matching assets are read
 * from the local database and added on the main thread. RequestIncrementalLoading fetches later
 * pages in the background, while OnDisappearing resets some section types so they load again from
 * the start.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Tiles;
using System.Collections.ObjectModel;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Abstractions.LiveData;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Essentials;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class SectionContentViewModel
        : BaseController<SectionContentModel>, IAppearingAsync, IPaginationContent, IDisappearing
    {
        private readonly IPageApiService pageApiService;
        private readonly ILiveDataRepository liveDataRepository;
        private readonly ILiveDataDb liveDataDb;
        private readonly IToastService toastService;
        private readonly IStringsService stringsService;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// Null until SetParameter runs, which keeps OnAppearingAsync from loading anything.
        /// </summary>
        private ListOfListsCarouselLiveData carouselLiveData;
        /// <summary>
        /// Null means no page has been requested yet, so RequestIncrementalLoading returns early
        /// while it is null.
        /// </summary>
        private PaginationModel paginationModel;
        private string sectionCodename;
        /// <summary>
        /// Stops a second background page load from starting while one is still running.
        /// </summary>
        private bool isIncrementalLoading;
        private SectionType sectionType;

        public SectionContentViewModel(IPageApiService pageApiService,
            ILiveDataRepository liveDataRepository,
            ILiveDataDb liveDataDb,
            IToastService toastService,
            IStringsService stringsService,
            IResponseHandler responseHandler)
        {
            this.pageApiService = pageApiService;
            this.liveDataRepository = liveDataRepository;
            this.liveDataDb = liveDataDb;
            this.toastService = toastService;
            this.stringsService = stringsService;
            this.responseHandler = responseHandler;
            SetCommands();
        }

        public async Task OnAppearingAsync()
        {
            // Loads only when nothing is loaded yet and SetParameter supplied a non-blank
            // codename.
            if (!IsLoaded && carouselLiveData != null && !string.IsNullOrWhiteSpace(carouselLiveData.SectionContentCodename))
            {
                sectionCodename = carouselLiveData.SectionContentCodename;
                sectionType = carouselLiveData.SectionType;
                await LoadDataAsync().ConfigureAwait(false);
            }
        }

        public void OnDisappearing()
        {
            // For these section types, clearing IsLoaded, the pagination and the items makes the
            // next OnAppearingAsync fetch again from the first page.
            if (carouselLiveData?.SectionType is SectionType.FavoriteSeries or SectionType.Episode or SectionType.Continue or 
                SectionType.WatchNext or SectionType.FavoriteMovie)
            {
                IsLoaded = false;
                paginationModel = null;
                Model.Items?.Clear();
            }
        }

        private async Task LoadDataAsync(bool forceReload = false)
        {
            // With no codename there is nothing to request, but FinishDataLoad still runs so the
            // loading state is ended.
            if (string.IsNullOrWhiteSpace(sectionCodename))
            {
                FinishDataLoad();
                return;
            }
            StartDataLoad();

            // A fresh default pagination restarts paging when the list is empty, a reload is
            // forced, or no page has been fetched yet.
            if ((Model.Items?.Count == 0 || forceReload) || paginationModel == null)
            {
                paginationModel = new PaginationModel(CalleLinConstants.Pagination.DefaultModel);
            }

            var response = await pageApiService.GetSectionContentAsync(new GetSectionContentArgs
            {
                SectionCodename = sectionCodename,
                Limit = paginationModel.Limit,
                Page = paginationModel.NextPage
            }).ConfigureAwait(false);

            await responseHandler.HandleAsync(response, async () =>
            {
                if (response.ApiResponse.SectionContent == null)
                {
                    toastService.ShowToast(stringsService.Format("sdk.generalErrorTryAgain"));
                    return;
                }

                // Pagination is updated before the items are added, so the next call asks for the
                // following page.
                paginationModel.Update(response.ApiResponse.SectionContent.Pagination);

                // Continue sections build tile args from the full items, while every other type
                // uses each tile id together with its type.
                var args = sectionType != SectionType.Continue ? response.ApiResponse
                    ?.SectionContent.TilesIds?.Select(x => new BaseTileArgs(x.Id, x.Type)).ToArray()
                    : response.ApiResponse?.SectionContent.Items?.Select(x => new BaseTileArgs(x)).ToArray();

                if (args != null)
                {
                    await liveDataRepository.SyncAssetsAsync(args).ConfigureAwait(false);
                    // The assets are read only after the sync has finished, and the collection is
                    // created or extended on the main thread because it is an
                    // ObservableCollection.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        var assets = liveDataDb.FindMany<AssetLiveData>(args).Item;
                        // The first page creates the collection and later pages append to it,
                        // while null assets leave it unchanged.
                        if (Model.Items == null && assets != null)
                        {
                            Model.Items = new ObservableCollection<AssetLiveData>(assets);
                        }
                        else if (Model.Items != null && assets != null)
                        {
                            Model.Items.AddRange(assets);
                        }
                    });
                }
            }).ConfigureAwait(false);
            FinishDataLoad();
        }

        public void SetParameter(ListOfListsCarouselLiveData navigationModel)
        {
            carouselLiveData = navigationModel;
            Model.Title = navigationModel.PortalName;
            // A missing template or image role falls through to the default layout.
            SetupLayout(navigationModel.SectionTemplate?.ImageRole);
        }

        private void SetupLayout(ImageRoleEnum? imageRole)
        {
            switch (imageRole)
            {
                case ImageRoleEnum.Poster:
                    Model.TemplateSelector = new AssetPosterCollectionTemplateSelector();
                    // The number of items per row comes from the application resources.
                    Model.ItemsPerRow = Application.Current.Resources.GetResourceOrDefault<int>("CollectionPosterItemsPerRow");
                    break;
                case ImageRoleEnum.Mix:
                    Model.TemplateSelector = new AssetMixCollectionTemplateSelector();
                    Model.ItemsPerRow = Application.Current.Resources.GetResourceOrDefault<int>("CollectionPhotoItemsPerRow");
                    break;
                default:
                    SetupDefaultLayout();
                    break;
            }
        }

        /// <summary>
        /// Virtual, so subclasses can choose a different fallback template and row size.
        /// </summary>
        protected virtual void SetupDefaultLayout()
        {
            Model.TemplateSelector = new AssetPhotoCollectionTemplateSelector();
            Model.ItemsPerRow = Application.Current.Resources.GetResourceOrDefault<int>("CollectionPhotoItemsPerRow");
        }

        public void RequestIncrementalLoading()
        {
            // Skips when a load is already running, no page has been fetched, or the last page is
            // reached, for example CurrentPage 3 of TotalPages 3.
            if (isIncrementalLoading || IsDataLoadingActive || paginationModel == null || paginationModel.CurrentPage == paginationModel.TotalPages)
            {
                return;
            }
            isIncrementalLoading = true;

            // Runs without awaiting, so the caller, usually a scroll handler, is not blocked.
            Task.Run(async () =>
            {
                Logger.Start(out var trackingId);
                try
                {
                    await LoadDataAsync().ConfigureAwait(false);
                }
                finally
                {
                    // This runs in finally, so the guard flag is cleared and loading ends even if
                    // LoadDataAsync throws.
                    isIncrementalLoading = false;
                    FinishDataLoad();
                }
                Logger.Stop(trackingId);
            }).ExecuteTask();
        }
    }
}
