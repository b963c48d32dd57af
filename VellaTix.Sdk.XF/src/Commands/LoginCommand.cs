/*
 * Opens the login view through the social account views service; it takes no parameter and keeps
 * no other state.
 */
using System.Threading.Tasks;
using Belberel.Social.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;

namespace VellaTix.Sdk.XF.Commands
{
    public class LoginCommand : AsyncCommand
    {
        private readonly IAccountViewsService accountViewsService;

        public LoginCommand(IAccountViewsService accountViewsService)
        {
            this.accountViewsService = accountViewsService;
        }

        public override async Task ExecuteAsync()
        {
            await accountViewsService.OpenLoginViewAsync();
        }
    }
}
