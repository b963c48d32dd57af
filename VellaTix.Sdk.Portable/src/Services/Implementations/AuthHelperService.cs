/*
 * Supports login and logout by reading stored credentials and choosing the social login provider
 * the user signed in with. Providers come from an Autofac index and are copied into a dictionary
 * once at construction. The "Service" custom property saved with the credentials is the key that
 * links a session to a provider.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using Belberel.Social.Abstractions.Data;
using Belberel.Social.Abstractions.Infrastructure;
using Belberel.Social.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AuthHelperService : IAuthHelperService
    {
        private readonly ICredentialsService credentialsService;
        private readonly Dictionary<string, ISocialLoginService> socialLoginServices;

        public AuthHelperService(ICredentialsService credentialsService, IIndex<string, ISocialLoginService> socialLoginServicesIndex)
        {
            this.credentialsService = credentialsService;
            // The lookup is built once here; FindSocialService only searches this dictionary.
            this.socialLoginServices = socialLoginServicesIndex.ToDictionary(typeof(SocialConstants.Services));
        }

        public async Task LogoutAsync()
        {
            // The stored "Service" value names the provider the session came from.
            var serviceKey = await credentialsService.GetCustomPropertyAsync("Service");

            // A blank or unknown key logs out of nothing, so this method never touches non-social
            // sessions.
            if (FindSocialService(serviceKey, out ISocialLoginService socialLoginService))
            {
                await socialLoginService.LogoutAsync();
            }
        }

        public async Task<AuthenticationData> RetrieveAuthenticationDataAsync()
        {
            var userCredentials = (await credentialsService.GetCredentialsAsync());
            var login = userCredentials.UserName;
            var password = userCredentials.Password;

            if (string.IsNullOrEmpty(password))
            {
                // A stored user name without a password is reported as an empty login.
                login = string.Empty;
            }

            // Every custom property, including "Service", is passed on with the login and
            // password.
            var customProperties = await credentialsService.ReadAllCustomPropertiesAsync();

            return new AuthenticationData(login, password, customProperties);
        }

        private bool FindSocialService(string serviceKey, out ISocialLoginService socialLoginService)
        {
            if (string.IsNullOrWhiteSpace(serviceKey))
            {
                socialLoginService = null;
                return false;
            }

            return socialLoginServices.TryGetValue(serviceKey, out socialLoginService);
        }
    }
}
