/*
 * Wraps an MSAL public client set up for an Azure AD B2C authority and turns its token results
 * into AzureUserContext objects. The constructor builds the client only when Azure is enabled, and
 * every method checks the same flag first, so the unbuilt client is never touched when Azure is
 * off. Sign-in first tries a silent token for the cached account matching the sign-in policy and
 * falls back to interactive UI when MSAL requires it; background sign-in stops after the silent
 * step. Successes are decoded from the ID token's claims, while interactive and reset failures are
 * logged and end in a logged-off context.
 */
using Belberel.Social.Abstractions.Services;
using Belberel.Social.Azure.XF.Infrastructure;
using Autofac;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Social.Azure.XF.Services.Implementations
{
    public class AzureAuthenticationService : IAzureAuthenticationService
    {
        /// <summary>
        /// Null when Azure is disabled; the module registers this class as a single instance, so
        /// one client is built per container.
        /// </summary>
        private readonly IPublicClientApplication publicClientApplication;
        private readonly IAzureConfigService azureConfig;
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;

        public AzureAuthenticationService(IAzureConfigService azureConfig, ILifetimeScope scope, IAlertService alertService, IStringsService stringsService)
        {
            this.azureConfig = azureConfig;
            this.alertService = alertService;
            this.stringsService = stringsService;

            if (!azureConfig.IsAzureEnabled)
            {
                return;
            }

            var builder = PublicClientApplicationBuilder.Create(this.azureConfig.ClientId)
                .WithB2CAuthority(this.azureConfig.AuthorityBase + this.azureConfig.GetPolicy("SignInSignUp"))
                .WithIosKeychainSecurityGroup(this.azureConfig.IosKeyChainGroup)
                .WithRedirectUri("msal" + azureConfig.ClientId + "://auth");

            // Extra query parameters are added only when an IAzureQueryParametersService is
            // registered.
            IAzureQueryParametersService queryParametersService = scope.ResolveOptional<IAzureQueryParametersService>();

            if (queryParametersService != null)
            {
                builder = builder.WithExtraQueryParameters(queryParametersService.GetExtraQueryParameters());
            }

            IParentWindowLocatorService windowLocatorService = scope.ResolveOptional<IParentWindowLocatorService>();

            if (windowLocatorService != null)
            {
                // The lambda queries the locator each time it is called, so MSAL gets the window
                // current at that moment rather than one captured at construction.
                builder = builder.WithParentActivityOrWindow(() => { return windowLocatorService?.GetCurrentParentWindow(); });
            }

            this.publicClientApplication = builder.Build();
        }

        public async Task<AzureUserContext> SignInAsync()
        {
            if (!azureConfig.IsAzureEnabled)
            {
                return new AzureUserContext();
            }

            AzureUserContext newContext;

            try
            {
                // MSAL throws MsalUiRequiredException when it cannot get a token silently, which
                // switches to the interactive flow; any other exception propagates to the caller.
                newContext = await AcquireTokenAsync();
            }
            catch (MsalUiRequiredException)
            {
                newContext = await SignInInteractivelyAsync();
            }

            return newContext;
        }

        public async Task<AzureUserContext> BackgroundSingInAsync()
        {
            if (!azureConfig.IsAzureEnabled)
            {
                return new AzureUserContext();
            }

            AzureUserContext newContext;

            try
            {
                newContext = await AcquireTokenAsync();
            }
            catch (MsalUiRequiredException)
            {
                // Background sign-in never shows UI: when interaction would be needed, it returns
                // a logged-off context.
                newContext = new AzureUserContext();
            }

            return newContext;
        }

        public async Task<AzureUserContext> ResetPasswordAsync()
        {
            if (!azureConfig.IsAzureEnabled)
            {
                return new AzureUserContext();
            }

            AzureUserContext newContext;

            try
            {
                // Runs interactive login against the reset-password policy's authority instead of
                // the client's default sign-in authority.
                var result = await this.publicClientApplication.AcquireTokenInteractive(this.azureConfig.Scopes)
                                        .WithPrompt(Prompt.NoPrompt)
                                        .WithAuthority(this.azureConfig.AuthorityBase + this.azureConfig.GetPolicy("ResetPassword"), true)
                                        .ExecuteAsync();
                newContext = UpdateUserInfo(result);
            }
            catch (MsalClientException ex)
            {
                // Client and service errors are only logged; the caller gets IsLoggedOn false.
                Console.WriteLine("ResetPasswordAsync->MsalClientException: " + ex.Message + ".");

                newContext = new AzureUserContext();
            }
            catch (MsalServiceException ex)
            {
                Console.WriteLine("ResetPasswordAsync->MsalServiceException: " + ex.Message + ".");

                newContext = new AzureUserContext();
            }

            return newContext;
        }

        public async Task<AzureUserContext> SignOutAsync()
        {
            if (!azureConfig.IsAzureEnabled)
            {
                return new AzureUserContext();
            }

            // Removes one account at a time and re-reads the list after each removal until the
            // cache reports none.
            var accounts = await this.publicClientApplication.GetAccountsAsync();

            while (accounts.Any())
            {
                await publicClientApplication.RemoveAsync(accounts.FirstOrDefault());
                accounts = await this.publicClientApplication.GetAccountsAsync();
            }

            return new AzureUserContext() { IsLoggedOn = false };
        }

        private async Task<AzureUserContext> AcquireTokenAsync()
        {
            if (!this.azureConfig.IsAzureEnabled)
            {
                return new AzureUserContext();
            }

            var accounts = await this.publicClientApplication.GetAccountsAsync();
            // Picks the cached account matched to the sign-in policy and pins the silent request
            // to that policy's B2C authority.
            AuthenticationResult result = await this.publicClientApplication.AcquireTokenSilent(this.azureConfig.Scopes, GetAccountByPolicy(accounts, this.azureConfig.GetPolicy("SignInSignUp")))
                            .WithB2CAuthority(this.azureConfig.AuthorityBase + this.azureConfig.GetPolicy("SignInSignUp"))
                            .ExecuteAsync();

            return UpdateUserInfo(result);
        }

        private async Task<AzureUserContext> SignInInteractivelyAsync()
        {
            if (!azureConfig.IsAzureEnabled)
            {
                return new AzureUserContext();
            }

            AzureUserContext newContext;

            try
            {
                var accounts = await this.publicClientApplication.GetAccountsAsync();

                // The policy-matched account, when one is found, is passed as the account for the
                // interactive prompt.
                AuthenticationResult result = await this.publicClientApplication.AcquireTokenInteractive(this.azureConfig.Scopes)
                            .WithAccount(GetAccountByPolicy(accounts, this.azureConfig.GetPolicy("SignInSignUp")))
                            .ExecuteAsync();

                newContext = UpdateUserInfo(result);
            }
            catch (MsalClientException ex)
            {
                Console.WriteLine("SignInInteractivelyAsync->MsalClientException: " + ex.Message + ".");

                // A failed sign-in gets the app's alert for an unavailable sign-in service, with
                // MSAL's error code; a sign-in the user closed gets none.
                if (ex.ErrorCode != MsalError.AuthenticationCanceledError)
                {
                    await alertService.DisplayAlertAsync(stringsService.Format("sdk.loginAlertTitle"),
                        $"{stringsService.Format("sdk.externalAuthenticationServiceNotAvailable")} ({ex.ErrorCode})", stringsService.Format("sdk.ok"));
                }

                newContext = new AzureUserContext();
            }
            catch (MsalServiceException ex)
            {
                Console.WriteLine("SignInInteractivelyAsync->MsalServiceException: " + ex.Message + ".");

                // When the service error text contains AADB2C90118, the reset-password flow runs;
                // its result is discarded, so this call still returns a logged-off context.
                if (ex.Message.Contains("AADB2C90118"))
                {
                    await this.ResetPasswordAsync();
                }

                newContext = new AzureUserContext();
            }

            return newContext;
        }

        /// <summary>
        /// Returns the first account whose object id, up to its first dot, ends with the lowercased
        /// policy. For example, object id 1234-signinsignup.x and policy SignInSignUp give
        /// 1234-signinsignup, which matches. Only the policy is lowercased, not the id part.
        /// Returns null when no account matches or the list is empty.
        /// </summary>
        private IAccount GetAccountByPolicy(IEnumerable<IAccount> accounts, string policy)
        {
            foreach (var account in accounts)
            {
                var userIdentifier = account.HomeAccountId.ObjectId.Split('.')[0];

                if (userIdentifier.EndsWith(policy.ToLower()))
                {
                    return account;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a context from the ID token's name, oid, given_name and family_name claims, and
        /// takes the first entry of the emails array when there is one. IsLoggedOn becomes true
        /// only after parsing succeeds, and parse errors propagate to the caller.
        /// </summary>
        private AzureUserContext UpdateUserInfo(AuthenticationResult result)
        {
            AzureUserContext newContext = new AzureUserContext();
            newContext.IsLoggedOn = false;

            JObject parsedUser = ParseIdToken(result.IdToken);

            newContext.AccessToken = result.AccessToken;
            newContext.Name = parsedUser["name"]?.ToString();
            newContext.UserIdentifier = parsedUser["oid"]?.ToString();
            newContext.FirstName = parsedUser["given_name"]?.ToString();
            newContext.LastName = parsedUser["family_name"]?.ToString();

            var emailArray = parsedUser["emails"] as JArray;

            if (emailArray != null)
            {
                newContext.EmailAddress = emailArray[0].ToString();
            }

            newContext.IsLoggedOn = true;

            return newContext;
        }

        /// <summary>
        /// Takes the JWT payload, the second of its dot-separated segments, decodes it and parses
        /// the JSON claims.
        /// </summary>
        private JObject ParseIdToken(string idToken)
        {
            idToken = idToken.Split('.')[1];
            idToken = Base64UrlDecode(idToken);

            return JObject.Parse(idToken);
        }

        private string Base64UrlDecode(string s)
        {
            // Base64url uses - and _ where standard Base64 uses + and /, so those characters are
            // mapped back before decoding.
            s = s.Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of four: length 10 gives (4 - 2) % 4 = 2 equals signs, while
            // length 8 gives (4 - 0) % 4 = 0.
            s = s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
            var byteArray = Convert.FromBase64String(s);
            var decoded = System.Text.Encoding.UTF8.GetString(byteArray, 0, byteArray.Count());
            return decoded;
        }
    }
}
