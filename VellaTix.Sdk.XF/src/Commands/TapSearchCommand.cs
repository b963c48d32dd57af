/*
 * Opens the Search page and passes the given model as its navigation parameter. When the player
 * manager's PlayerScopeIsLife is set, it first runs the SwipeToFloating player event. That event
 * is awaited, so navigation starts only after its task completes.
 */
#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Services;
using System.Windows.Input;

namespace VellaTix.Sdk.XF.Commands
{
    public class TapSearchCommand : AsyncCommand<object?>, ICommand
    {
        private readonly INavigationService navigationService;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerEventFactory playerEventFactory;

        public TapSearchCommand(INavigationService navigationService, IPlayerManagerServiceXf playerManagerService, IPlayerEventFactory playerEventFactory)
        {
            this.navigationService = navigationService;
            this.playerManagerService = playerManagerService;
            this.playerEventFactory = playerEventFactory;
        }

        public override async Task ExecuteAsync(object? searchModel)
        {
            if (this.playerManagerService.PlayerScopeIsLife)
            {
                await this.playerEventFactory.ExecuteAsync("SwipeToFloating");
            }

            await this.navigationService.NavigationPages.NavigateToAsync("Search", searchModel).ConfigureAwait(false);
        }
    }
}
