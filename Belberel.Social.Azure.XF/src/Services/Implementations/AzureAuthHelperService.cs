/*
 * Adapts the Azure authentication service to the app's generic auth helper. Logout removes the
 * cached Azure accounts, and retrieving authentication data tries only a silent sign-in and never
 * shows UI.
 */
using Belberel.Social.Abstractions.Data;
using Belberel.Social.Abstractions.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belberel.Social.Azure.XF.Services.Implementations
{
    public class AzureAuthHelperService : IAuthHelperService
    {
        private IAzureAuthenticationService azureAuthenticationService;

        public AzureAuthHelperService(IAzureAuthenticationService azureAuthenticationService)
        {
            this.azureAuthenticationService = azureAuthenticationService;
        }

        public async Task LogoutAsync()
        {
            await this.azureAuthenticationService.SignOutAsync();
        }

        public async Task<AuthenticationData> RetrieveAuthenticationDataAsync()
        {
            var user = await this.azureAuthenticationService.BackgroundSingInAsync();

            IDictionary<string, string> otherAuthData = new Dictionary<string, string>();

            // Without a silent token the dictionary stays empty; unlike the login view path, no
            // Service entry is added.
            if (user.IsLoggedOn)
            {
                otherAuthData.Add("OAuthAccessToken", user.AccessToken);
            }

            return new AuthenticationData(string.Empty, string.Empty, otherAuthData);
        }
    }
}
