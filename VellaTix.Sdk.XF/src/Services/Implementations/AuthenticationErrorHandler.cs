/*
 * Handles a missing-email authentication case by opening the "ProvideEmail" modal through the
 * injected navigation service.
 */
using System.Threading.Tasks;
using Belberel.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class AuthenticationErrorHandler : IAuthenticationErrorHandler
    {
        private readonly INavigationService _navigationService;

        public AuthenticationErrorHandler(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public async Task<bool> HandleMissingEmailAsync()
        {
            await _navigationService.NavigationModals.OpenModalAsync("ProvideEmail");
            // Reports the case as handled only after the modal open has completed; an exception
            // from OpenModalAsync reaches the caller instead.
            return true;
        }
    }
}
