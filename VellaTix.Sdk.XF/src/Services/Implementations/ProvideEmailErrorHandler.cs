/*
 * Handles an authentication error by opening the ProvideEmail modal with the error's extra data,
 * but only after CalleLinXfApp reports that it has loaded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class ProvideEmailErrorHandler : IAuthConcreteErrorHandler
    {
        private readonly INavigationService navigationService;

        public ProvideEmailErrorHandler(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public async Task<bool> HandleErrorAsync(IDictionary<string, string> additionalData)
        {
            if (Application.Current is CalleLinXfApp app && app.IsAppLoaded)
            {
                // A null dictionary is replaced with an empty one.
                await navigationService.NavigationModals.OpenModalAsync("ProvideEmail", additionalData ?? new Dictionary<string, string>());
            }
            
            // Reports the error as handled even when no modal was opened.
            return true;
        }
    }
}
