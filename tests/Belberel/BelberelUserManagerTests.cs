/*
 * Drives the user manager through a whole sign-in cycle against scripted services. A real token
 * manager, an in-memory credential store and one app data object are shared by every manager the
 * test builds. Each NewUserManager call makes a fresh manager over those shared objects, so a
 * later manager sees what an earlier one stored, which is how the test models the next start of
 * the app. The constructor clears the token keys in CrossSettings.Current, which is shared static
 * state, so tokens left by another test cannot decide the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Autofac.Features.Indexed;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.Portable.Services;
using Belberel.Social.Abstractions.Services;
using Dordenor.Common;
using Plugin.Settings;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xunit;
using static Tests.Belberel.BelberelServicesRulesTests;
using ISentryClient = Dordenor.Sdk.Portable.Services.ISentryClient;

namespace Tests.Belberel
{
    /// <summary>
    /// The user manager (033) behind log-in, the stored token and its expiry, and log-out.
    /// </summary>
    public class BelberelUserManagerTests
    {
        // Answers like the response handler: the success action for a successful result, else the error action.
        internal class PassThroughResponseHandler : IResponseHandler
        {
            /// <summary>
            /// Only a result whose Success is exactly true runs ok. A null response body, a null
            /// result and a false flag all fall through to apiError, and when apiError is null the
            /// failure is dropped. responseError is never called.
            /// </summary>
            public async Task HandleAsync<T>(ApiResponseWrapper<T> response, Func<Task> ok, Func<Task> apiError = null, Func<Task> responseError = null) where T : ServiceResponse
            {
                if (response.ApiResponse?.Result?.Success == true) await ok();
                else if (apiError != null) await apiError();
            }

            /// <summary>
            /// Wraps the synchronous callbacks as completed tasks and forwards to the async
            /// overload. responseError is not passed on, so it is never run here either.
            /// </summary>
            public Task HandleAsync<T>(ApiResponseWrapper<T> response, Action ok, Action apiError = null, Action responseError = null) where T : ServiceResponse
                => HandleAsync(response, () => { ok(); return Task.CompletedTask; }, apiError == null ? null : () => { apiError(); return Task.CompletedTask; });

            /// <summary>
            /// Returns the server's display message and ignores the errorMessage argument; a null
            /// result gives null.
            /// </summary>
            public string GetErrorMessageBaseOnResponse(ServiceResponse.ServiceResult serviceResult, string errorMessage = null) => serviceResult?.DisplayMessage;
        }

        // The device's credential store.
        private class MemoryCredentials : ICredentialsService
        {
            /// <summary>
            /// Null until something is saved and again after DeleteCredentials, so
            /// GetCredentialsAsync then answers null.
            /// </summary>
            public CredentialsContainer Saved;
            public IDictionary<string, string> Custom = new Dictionary<string, string>();
            public Task<CredentialsContainer> GetCredentialsAsync() => Task.FromResult(Saved);
            public Task SaveCredentialsAsync(CredentialsContainer credentials) { Saved = credentials; return Task.CompletedTask; }
            /// <summary>
            /// Replaces the whole container, so a new save never keeps fields from an earlier one.
            /// </summary>
            public Task SaveCredentialsAsync(string userName, string password) => SaveCredentialsAsync(new CredentialsContainer { UserName = userName, Password = password });
            public Task SaveCredentialsAsync(string userName, string password, IDictionary<string, string> customFields)
            {
                // Copies the caller's fields into a new dictionary so later changes to theirs do
                // not reach the store, then saves login and password through the two-argument
                // overload.
                Custom = new Dictionary<string, string>(customFields);
                return SaveCredentialsAsync(userName, password);
            }
            public Task UpdatePasswordAsync(string newPassword) { Saved.Password = newPassword; return Task.CompletedTask; }
            public Task<string> GetCustomPropertyAsync(string key) => Task.FromResult(Custom.TryGetValue(key, out var v) ? v : null);
            public Task<IDictionary<string, string>> ReadAllCustomPropertiesAsync() => Task.FromResult(Custom);
            /// <summary>
            /// Clears both the container and the custom fields; the log-out part of the test checks
            /// the first through Saved.
            /// </summary>
            public void DeleteCredentials() { Saved = null; Custom = new Dictionary<string, string>(); }
        }

        /// <summary>
        /// Marks any response as successful with code 0 and wraps it as a successful request, so
        /// PassThroughResponseHandler always takes its ok path for these answers.
        /// </summary>
        private static ApiResponseWrapper<T> Answer<T>(T response) where T : ServiceResponse
        {
            response.Result = new ServiceResponse.ServiceResult(true, 0);
            return new ApiResponseWrapper<T> { ApiResponse = response, StatusCode = RequestStatusCode.Success };
        }

        /// <summary>
        /// Builds the sign-in answer with the given token and expiry, user id 7 (read back later as
        /// the string "7") and a profile with an empty playlist map.
        /// </summary>
        private static ApiResponseWrapper<AuthenticateResponse<GetProfileResponse>> SignIn(string token, DateTimeOffset expires) =>
            Answer(new AuthenticateResponse<GetProfileResponse>
            {
                Token = token,
                TokenExpirationTime = expires,
                UserId = 7,
                Profile = new GetProfileResponse { Login = "ann@example.com", Playlists = new Dictionary<string, List<Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult>>() },
            });

        /// <summary>
        /// Kept as fields so the test can rescript the account service and inspect its calls
        /// between the managers it builds. Every manager shares this one instance.
        /// </summary>
        private readonly (IAccountApiService Object, Fake<IAccountApiService> Fake) account = Fake<IAccountApiService>.Create();
        private readonly (IAlertService Object, Fake<IAlertService> Fake) alerts = Fake<IAlertService>.Create();
        /// <summary>
        /// Shared by every manager in one test, so the password saved at sign-in is what a later
        /// manager signs in again with.
        /// </summary>
        private readonly MemoryCredentials credentials = new MemoryCredentials();
        private readonly CalleLinAppData appData = new CalleLinAppData();
        /// <summary>
        /// One token manager serves every manager the test builds, so clearing or reading its Token
        /// observes what the managers stored.
        /// </summary>
        private readonly TokenManager tokenManager;

        public BelberelUserManagerTests()
        {
            // The server clock answers the local time at construction and is the only clock
            // TokenManager receives.
            var (serverTime, clock) = Fake<IServerTime>.Create();
            clock.Values["Now"] = DateTimeOffset.Now;
            tokenManager = new TokenManager(serverTime);
            // Empties the persisted token, expiry and refresh token, so LogInAgainAsync can
            // succeed only on what this test stored.
            foreach (var key in new[] { "token", "tokenExpirationTime", "refreshToken" })
                CrossSettings.Current.AddOrUpdateValue(key, string.Empty);
        }

        /// <summary>
        /// Only alerts, the account service, credentials, app data and the token manager are shared
        /// between calls. Every other collaborator is a new unscripted fake.
        /// </summary>
        private UserManager NewUserManager()
        {
            // Shorthand for a new fake whose members the test never scripts.
            T F<T>() where T : class => Fake<T>.Create().Object;
            var (container, containerFake) = Fake<IAppDataContainer<CalleLinAppData>>.Create();
            containerFake.Values["Data"] = appData;
            var (profileApi, profileFake) = Fake<IUserProfileApiService>.Create();
            // Every profile read answers successfully with the same login, whichever manager asks.
            profileFake.Values["GetUserProfileAsync"] = Task.FromResult(Answer(new GetProfileResponse { Login = "ann@example.com", Playlists = new Dictionary<string, List<Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult>>() }));
            return new UserManager(alerts.Object, F<IAnalyticsService>(), new AppSettings(), container, credentials, account.Object,
                F<IBelberelPushRegistration>(), F<ILocalizationService>(), F<ILocalPvrDevicesManager>(), F<IParentalControlManager>(),
                F<IRegionManager>(), new PassThroughResponseHandler(), F<ISentryClient>(), F<ISettingsManager>(), F<IStringsService>(),
                F<IToastService>(), tokenManager, profileApi, F<IIndex<string, ISocialLoginService>>(), new ContainerBuilder().Build());
        }

        [Fact]
        public async Task LogIn_KeepsTheTokenUntilItExpires_ThenSignsInAgainWithTheSavedCredentials_AndLogOutForgetsAll()
        {
            var users = NewUserManager();
            ProfilesContainer ready = null;
            // Keeps the last profile pushed, so the assertion below can check that a profile
            // arrived after sign-in.
            users.WhenUserProfileReady.Subscribe(p => ready = p);
            account.Fake.Values["AuthenticateAsync"] = Task.FromResult(SignIn("T1", DateTimeOffset.Now.AddHours(1)));

            Assert.True(await users.AuthenticateAsync("ann@example.com", "secret", null, true));
            Assert.True(users.IsLoggedIn);
            Assert.Equal("T1", tokenManager.Token);
            Assert.Equal("7", users.UserInfo.UserId);
            Assert.Equal("ann@example.com", ready.NewProfile.Login);
            Assert.Equal("secret", credentials.Saved.Password);

            // Next start: the stored token is still valid, so no new sign-in is made.
            tokenManager.Token = null;
            // Cleared so the DoesNotContain check below sees only calls made by the new manager.
            account.Fake.Calls.Clear();
            // Token was cleared only in memory, so finding T1 again without a sign-in call shows
            // the manager restored what the first sign-in stored.
            Assert.True(await NewUserManager().LogInAgainAsync());
            Assert.Equal("T1", tokenManager.Token);
            Assert.DoesNotContain(account.Fake.Calls, c => c.Name == "AuthenticateAsync");

            // The stored token has expired: the saved login and password are sent again.
            CrossSettings.Current.AddOrUpdateValue("tokenExpirationTime", DateTimeOffset.Now.AddMinutes(-1).ToString("o"));
            // A distinct token T2 tells a real re-sign-in apart from a restored T1.
            account.Fake.Values["AuthenticateAsync"] = Task.FromResult(SignIn("T2", DateTimeOffset.Now.AddHours(1)));
            Assert.True(await NewUserManager().LogInAgainAsync());
            Assert.Equal("T2", tokenManager.Token);
            // Single also proves there was exactly one sign-in call; the restore above made none,
            // so the calls list did not need clearing again.
            var signIn = (VellaTix.Contracts.Messages.AuthenticateArgs)account.Fake.Calls.Single(c => c.Name == "AuthenticateAsync").Args[0];
            Assert.Equal(("ann@example.com", "secret"), (signIn.Login, signIn.Password));

            // Log-out runs on the first manager, yet it clears the token manager and credentials
            // that the later managers also used.
            await users.LogoutAsync();
            Assert.False(users.IsLoggedIn);
            Assert.Null(tokenManager.Token);
            Assert.Null(credentials.Saved);
            // The log-out request carries the token current at log-out, T2, not the T1 this
            // manager received at sign-in.
            Assert.Equal("T2", ((LogoutArgs)account.Fake.Calls.Single(c => c.Name == "LogoutAsync").Args[0]).Token);
            Assert.False(await NewUserManager().LogInAgainAsync());   // nothing left to sign in with
        }
    }
}
