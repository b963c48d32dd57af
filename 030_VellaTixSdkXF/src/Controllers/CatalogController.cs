using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    public class CatalogController : BaseController<CatalogModel>, IAppearingAsync
    {
        /// <summary>
        /// Codename lists kept for subclasses. Nothing in this class reads them.
        /// </summary>
        protected readonly List<string> vodsCollectionCodenames = new List<string> { "vods" };
        protected readonly List<string> localVodsCollectionCodenames = new List<string> { "local-vods" };
        private readonly INavigationService navigationService;
        private readonly IUserManager userManager;
        private readonly IPermissionService permissionService;

        private ICommand goToVodsCommand;
        private ICommand goToLocalVodsCommand;

        public CatalogController(
            INavigationService navigationService,
            IPermissionService permissionService,
            IUserManager userManager)
        {
            this.navigationService = navigationService;
            this.permissionService = permissionService;
            this.userManager = userManager;

            SetCommands();

            // Loading starts in the constructor so the first appearance already shows the loading
            // state before LoadData runs.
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
            // The delay applies only on later appearances (150 ms). The first appearance goes
            // straight to loading.
            await Task.Delay(IsLoaded ? 150 : 0).ConfigureAwait(false);
            if (!IsLoaded)
                await LoadData().ConfigureAwait(false);

            await UpdatePlayButtonsAsync().ConfigureAwait(false);

            FinishDataLoad();
        }

        /// <summary>
        /// The base version only marks the data loaded so it is not loaded again. Overrides should
        /// set IsLoaded as well, or every appearance reloads.
        /// </summary>
        protected virtual async Task LoadData()
        {
            IsLoaded = true;
        }

        private async Task UpdatePlayButtonsAsync()
        {
        }
    }
}
