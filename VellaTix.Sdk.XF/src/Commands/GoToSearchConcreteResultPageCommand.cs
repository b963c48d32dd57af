/*
 * Navigates from a search carousel to its full results page, using the page name the carousel
 * itself carries and passing the carousel along as the parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToSearchConcreteResultPageCommand : AsyncCommand<SearchCarouselLiveData>, ICommand
    {
        private readonly INavigationService navigationService;

        public GoToSearchConcreteResultPageCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override async Task ExecuteAsync(SearchCarouselLiveData navigationModel)
        {
            await navigationService.NavigationPages.NavigateToAsync(navigationModel.DestinationPage, navigationModel);
        }

        /// <summary>
        /// The command is enabled only when the carousel holds more than 12 tiles. For example, 13
        /// tiles enable it and 12 leave it disabled.
        /// </summary>
        public override bool CanExecute(SearchCarouselLiveData navigationModel)
        {
            return navigationModel.TilesArgs.Count > 12;
        }
    }
}
