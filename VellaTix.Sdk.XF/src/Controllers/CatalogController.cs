/*
 * Shows two rows of catalog tiles, one from the "vods" collections and one from "local-vods", each
 * with a command that navigates to its full page. Loading state starts in the constructor. The
 * first appearance syncs the first page of each collection, reads the resulting tiles from the
 * realm on the main thread, and sets the rows and their has-any flags in the model. IsLoaded makes
 * later appearances skip the fetch, so the rows keep their first contents. Each appearance that
 * completes ends with FinishDataLoad.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using Xamarin.Essentials;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    public class CatalogController : BaseController<CatalogModel>, IAppearingAsync
    {
        /// <summary>
        /// The collections whose titles LoadData lists in the two rows.
        /// </summary>
        protected readonly List<string> vodsCollectionCodenames = new List<string> { "vods" };
        /// <summary>
        /// Protected and mutable, so a subclass can change the collections before LoadData reads
        /// them.
        /// </summary>
        protected readonly List<string> localVodsCollectionCodenames = new List<string> { "local-vods" };
        private readonly INavigationService navigationService;
        private readonly IUserManager userManager;
        private readonly IPermissionService permissionService;
        private readonly ILiveDataRepository liveDataRepository;
        private readonly ILiveDataDb liveDataDb;

        private ICommand goToVodsCommand;
        private ICommand goToLocalVodsCommand;

        public CatalogController(
            INavigationService navigationService,
            IPermissionService permissionService,
            IUserManager userManager,
            ILiveDataRepository liveDataRepository,
            ILiveDataDb liveDataDb)
        {
            this.navigationService = navigationService;
            this.permissionService = permissionService;
            this.userManager = userManager;
            this.liveDataRepository = liveDataRepository;
            this.liveDataDb = liveDataDb;

            SetCommands();

            // Loading state begins here rather than on appearance; OnAppearingAsync ends it each
            // time it completes.
            StartDataLoad(true);
        }

        public ICommand GoToVodsCommand
        {
            get => goToVodsCommand;
            private set
            {
                if (object.Equals(goToVodsCommand, value))
                    return;
                goToVodsCommand = value;
                OnPropertyChanged(nameof(GoToVodsCommand));
            }
        }

        public ICommand GoToLocalVodsCommand
        {
            get => goToLocalVodsCommand;
            private set
            {
                if (object.Equals(goToLocalVodsCommand, value))
                    return;
                goToLocalVodsCommand = value;
                OnPropertyChanged(nameof(GoToLocalVodsCommand));
            }
        }

        protected override void SetCommands()
        {
            GoToVodsCommand = new Command(async () =>
            {
                await navigationService.NavigationPages
                    .NavigateToAsync("Vods")
                    .ConfigureAwait(false);
            });

            GoToLocalVodsCommand = new Command(async () =>
            {
                await navigationService.NavigationPages
                    .NavigateToAsync("VodsLocal")
                    .ConfigureAwait(false);
            });
        }

        public async Task OnAppearingAsync()
        {
            // The first appearance goes on at once, since Task.Delay(0) completes immediately;
            // later appearances wait 150 ms before finishing.
            await Task.Delay(IsLoaded ? 150 : 0).ConfigureAwait(false);
            if (!IsLoaded)
                await LoadData().ConfigureAwait(false);

            await UpdatePlayButtonsAsync().ConfigureAwait(false);

            FinishDataLoad();
        }

        /// <summary>
        /// Fills the two rows and marks the data loaded so it is not loaded again. Overrides should
        /// set IsLoaded as well, or every appearance reloads.
        /// </summary>
        protected virtual async Task LoadData()
        {
            // The two rows load one after the other, not concurrently; an exception from either
            // leaves IsLoaded false, so the next appearance retries both.
            Model.Vods = await GetCollectionsTilesAsync(vodsCollectionCodenames).ConfigureAwait(false);
            Model.HasAnyMovies = Model.Vods.Any();
            Model.LocalVods = await GetCollectionsTilesAsync(localVodsCollectionCodenames).ConfigureAwait(false);
            Model.HasAnyLocalVods = Model.LocalVods.Any();
            IsLoaded = true;
        }

        /// <summary>
        /// The first page of the collections' titles and series, as their Vods page lists them; the
        /// tiles are read on the main thread, where the rows bind them.
        /// </summary>
        private async Task<ThreadSafeObservableCollection<AssetLiveData>> GetCollectionsTilesAsync(List<string> collectionCodenames)
        {
            // Limit and NextPage of the default pagination model select the page, and the same
            // model instance is also passed to the sync.
            var paginationModel = CalleLinConstants.Pagination.DefaultModel;
            // OrCollectionCodenames matches tiles in any of the listed collections, restricted to
            // "vod" and "ser" tile types; the returned result is what FindMany then looks up in
            // the realm.
            var tiles = await liveDataRepository.SyncFilterTilesAsync(new FilterTilesV2Args
            {
                Limit = paginationModel.Limit,
                OrCollectionCodenames = collectionCodenames,
                Page = paginationModel.NextPage,
                TileTypes = new List<string> { "vod", "ser" },
            }, paginationModel).ConfigureAwait(false);

            // The realm is obtained and read inside the main-thread call, so the found objects and
            // the collection are created on that thread.
            return await MainThread.InvokeOnMainThreadAsync(() =>
                new ThreadSafeObservableCollection<AssetLiveData>(liveDataDb.GetRealm().FindMany<AssetLiveData>(tiles))).ConfigureAwait(false);
        }

        private async Task UpdatePlayButtonsAsync()
        {
        }
    }
}
