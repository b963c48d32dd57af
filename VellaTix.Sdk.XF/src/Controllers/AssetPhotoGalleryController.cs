/*
 * Backs a modal photo gallery for one asset. SetParameter takes page arguments carrying an asset
 * id and a selected URL, looks the asset up in the live-data database, and copies its gallery
 * images and that URL into the model. CloseAlertNegativeCommand closes the modal through the
 * navigation service.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    using Abstractions.LiveData;
    using Abstractions.Services;
    using Portable.RealmDb;
    using Realms;
    using VellaTix.Sdk.XF.Pages;
    using VellaTix.Sdk.XF.Services;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;

    public class AssetPhotoGalleryController : BaseController<AssetPhotoGalleryModel>
    {
        protected readonly INavigationService navigationService;
        private readonly ILiveDataDb liveDataDb;
        protected readonly ISettingsManager settingsManager;

        public AssetPhotoGalleryController(
            INavigationService navigationService,
            ILiveDataDb liveDataDb,
            ISettingsManager settingsManager)
        {
            this.navigationService = navigationService;
            this.liveDataDb = liveDataDb;
            this.settingsManager = settingsManager;
            
            // Runs only after the three services are stored, so an override of SetCommands already
            // sees them assigned.
            SetCommands();
        }

        private ICommand closeAlertNegativeCommand;

        public ICommand CloseAlertNegativeCommand
        {
            get => closeAlertNegativeCommand;
            private set
            {
                if (Equals(closeAlertNegativeCommand, value))
                {
                    return;
                }

                closeAlertNegativeCommand = value;
                OnPropertyChanged(nameof(CloseAlertNegativeCommand));
            }
        }

        public void SetParameter(object parameter)
        {
            // An argument of any other type, or null, leaves the model unchanged.
            var parameters = parameter as AssetPhotoGalleryPageArgs;

            if (parameters == null)
                return;

            var asset = liveDataDb.Find<AssetLiveData>(parameters.AssetId);

            // When no asset matches the id, the method returns before touching the model, so any
            // earlier images and selection stay as they were.
            if (asset.Item == null)
                return;

            Model.PhotoGalleryImages = asset.Item.PhotoGalleryLiveData.AsRealmCollection();
            Model.SelectedPhotoGalleryImageUrl =  parameters.SelectedUrl;
        }

        protected override void SetCommands()
        {
            // Base commands are set up first, and then the close command is added on top of them.
            base.SetCommands();

            CloseAlertNegativeCommand = new Command(
                async () => await CloseAlertNegativeActionAsync());
        }

        private async Task CloseAlertNegativeActionAsync()
        {
            await navigationService.NavigationModals.CloseModalAsync();
        }
    }
}
