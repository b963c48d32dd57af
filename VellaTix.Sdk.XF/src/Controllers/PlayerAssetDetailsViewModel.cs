/*
 * Abstract base for the details popup over the player. At construction it resolves navigation and,
 * only while the player scope is alive, takes the asset details from the player model updater;
 * otherwise Model stays null. A tapped person closes the popup without animation, then opens
 * Search with the person's name.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The details popup over the player: the asset playing (title, time, description, people)
    /// read from the player scope's model; a tapped person is searched for.
    /// </summary>
    public abstract class PlayerAssetDetailsViewModel : BaseController
    {
        private readonly INavigationService navigationService;
        private AssetLiveData model;

        protected PlayerAssetDetailsViewModel()
        {
            navigationService = SingletonUtil.Resolve<INavigationService>();
            var playerManagerService = SingletonUtil.Resolve<IPlayerManagerServiceXf>();
            // Comparing with true treats a missing service the same as a scope that is not alive.
            if (playerManagerService?.PlayerScopeIsLife == true)
            {
                Model = playerManagerService.Resolve<IPlayerModelUpdater>()?.Model?.AssetDetails;
            }
        }

        public AssetLiveData Model
        {
            get => model;
            protected set => SetProperty(ref model, value);
        }

        protected Task PopAsync(bool animated) => navigationService.NavigationPopups.ClosePopupAsync(animated);

        protected async void PersonTappedAction(object person)
        {
            // Taps on anything other than a Person, or on a person with a blank name, are ignored.
            if (person is Person tapped && !string.IsNullOrWhiteSpace(tapped.Name))
            {
                await PopAsync(false);
                await navigationService.NavigationPages.NavigateToAsync("Search", tapped.Name);
            }
        }
    }
}
