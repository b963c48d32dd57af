/*
 * Closes whichever modal the navigation service currently has open, by delegating entirely to its
 * modal navigator; it takes no parameter and needs no state of its own.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class CloseCurrentModalCommand : AsyncCommand
    {
        private readonly INavigationService navigationService;

        public CloseCurrentModalCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override async Task ExecuteAsync()
        {
            await navigationService.NavigationModals.CloseModalAsync();
        }
    }
}
