/*
 * Replaces the app's login view with an Azure sign-in when Azure is enabled, and otherwise defers
 * to the wrapped login view service. A successful Azure sign-in goes to the user manager as
 * external OAuth data. A LogIn message is published for the rest of the app only if the user
 * manager accepts it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belberel.Social.Abstractions.Infrastructure;
using Belberel.Social.Abstractions.Services;
using Belberel.Social.Azure.XF.Infrastructure;
using Xamarin.Forms;

namespace Belberel.Social.Azure.XF.Services.Implementations
{
    public class AzureAccountViewsService : IAccountViewsService, IAuthHandler
    {
        private readonly IAzureConfigService azureConfig;
        private readonly IAccountViewsService accountViewsService;
        private readonly IAzureAuthenticationService azureAuthenticationService;
        private readonly IUserManagerAdapterService userManager;

        public AzureAccountViewsService(IAzureConfigService azureConfig, IAccountViewsService accountViewsService, IAzureAuthenticationService azureAuthenticationService, IUserManagerAdapterService userManager)
        {
            this.azureConfig = azureConfig;
            this.accountViewsService = accountViewsService;
            this.azureAuthenticationService = azureAuthenticationService;
            this.userManager = userManager;
        }

        public async Task OpenLoginViewAsync()
        {
            if (!azureConfig.IsAzureEnabled)
            {
                await accountViewsService.OpenLoginViewAsync();
                return;
            }

            var user = await azureAuthenticationService.SignInAsync();

            if (user.IsLoggedOn)
            {
                // The user manager gets no user name or password, only the Azure access token
                // tagged with Service Azure.
                IDictionary<string, string> authData = new Dictionary<string, string> { { "Service", "Azure" }, { "OAuthAccessToken", user.AccessToken } };
                var authenticated = await userManager.AuthenticateAsync(string.Empty, string.Empty, authData, false);

                if (authenticated)
                {
                    // Nothing is sent when sign-in or authentication fails, so this method reports
                    // no error to its caller.
                    MessagingCenter.Send<IAuthHandler>(this, "LogIn");
                }
            }
        }
    }
}
