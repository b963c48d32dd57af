using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The sign-in needs more data (e.g. member number and ID): opens the additional-info modal
    /// with the sign-in's additional data, which that page completes and sends again.
    /// </summary>
    public class AdditionalInfoRequiredErrorHandler : IAuthConcreteErrorHandler
    {
        private readonly INavigationService navigationService;

        public AdditionalInfoRequiredErrorHandler(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public async Task<bool> HandleErrorAsync(IDictionary<string, string> additionalData)
        {
            await navigationService.NavigationModals.OpenModalAsync("AuthAdditionalInfo", additionalData ?? new Dictionary<string, string>());
            return true;
        }
    }
}
