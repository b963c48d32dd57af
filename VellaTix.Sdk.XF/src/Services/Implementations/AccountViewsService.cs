using System.Threading.Tasks;
using Belberel.Social.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The SDK's account views: login is its own page ("Login"). An app may decorate this service
    /// with another sign-in (e.g. an identity provider's page).
    /// </summary>
    public class AccountViewsService : IAccountViewsService
    {
        public const string LoginPageKey = "Login";

        private readonly INavigationService navigationService;

        public AccountViewsService(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public Task OpenLoginViewAsync() => navigationService.NavigationPages.NavigateToAsync(LoginPageKey);
    }
}
