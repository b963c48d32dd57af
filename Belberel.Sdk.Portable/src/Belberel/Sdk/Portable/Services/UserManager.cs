/*
 * Keeps the user's session: sign-in with a login and password or with saved credentials,
 * registration, token refresh and storage, profile loading, and logout on this device or on all of
 * them. The token is held by the token manager and also persisted in the platform settings store,
 * while the login, password and custom properties such as "Service" and the user id go through the
 * credentials service. A session restore first tries the saved token and, if that fails, signs in
 * again with the saved credentials, one caller at a time. Each new profile is published on
 * WhenUserProfileReady, which the manager itself subscribes to so it can store favorites and drop
 * cached recordings. Session changes go out on WhenUserStateChanged and WhenUserLoggedOut, and
 * LogoutInternal is the local teardown shared by logout, account deletion, expired sessions and a
 * failed background sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Autofac;
using Autofac.Features.Indexed;
using Dordenor.Common;
using VellaTix.Contracts.Configurations;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Data;
using BillingAddress = VellaTix.Sdk.Abstractions.Contracts.Messages.BillingAddress;
using GetProfileArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.GetProfileArgs;
using GetProfileResponse = VellaTix.Sdk.Abstractions.Contracts.Messages.GetProfileResponse;
using LogoutArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.LogoutArgs;
using UserDataArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.UserDataArgs;
using UserInfo = Dordenor.Sdk.Abstractions.Data.UserInfo;
using ChannelListFavoritesDisplayOption = VellaTix.Sdk.Abstractions.Contracts.Messages.ChannelListFavoritesDisplayOption;
using VellaTix.Sdk.Abstractions.Services;
using Belberel.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using Belberel.Social.Abstractions.Services;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Belberel.Sdk.Portable.Services
{
    /// <summary>
    /// One instance serves the public user API, the social sign-in adapter and the expired-session
    /// callbacks, so all three paths read and write the same token, UserInfo and UserProfile.
    /// </summary>
    public class UserManager : IUserManager, IUserManagerAdapterService, Dordenor.Sdk.Abstractions.Services.IExpiredSessionHandler, IDisposable
    {
        /// <summary>
        /// The Plugin.Settings store holds the token, its expiry and the refresh token. It is a
        /// different thing from the appSettings field, whose type is also AppSettings and which
        /// only supplies the app name for alert titles here.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// Custom-property key under which the server's user id is saved with the credentials;
        /// AutoLoginUsingTokenAsync reads it back to rebuild UserInfo.
        /// </summary>
        private const string credentialsUserIdKey = "userid";
        /// <summary>
        /// Settings key for the refresh token, written by SaveAuthenticationData and read by
        /// RefreshAuthTokenAsync and LogoutAllDevicesAsync.
        /// </summary>
        private const string refreshTokenKey = "refreshToken";
        private bool disposed;
        private readonly IAlertService alertService;
        private readonly IAnaliticsService analyticsService;
        private readonly AppSettings appSettings;
        private readonly IAppDataContainer<BelberelSdkAppData> appDataContainer;
        private readonly ICredentialsService credentialsService;
        private readonly IAccountApiService accountApiService;
        private readonly IBelberelPushRegistration pushRegistration;
        private readonly ILocalizationService localizationService;
        private readonly ILocalPvrDevicesManager localPvrDevicesManager;
        private readonly IParentalControlManager parentalControlManager;
        private readonly IRegionManager regionManager;
        private readonly IResponseHandler responseHandler;
        private readonly Dordenor.Sdk.Portable.Services.ISentryClient sentryClient;
        private readonly ISettingsManager settingsManager;
        private readonly IStringsService stringsService;
        private readonly IToastService toastService;
        private readonly ITokenManager tokenManager;
        private readonly IUserProfileApiService userProfileApiService;
        /// <summary>
        /// Looked up by the "Service" custom property at logout, so the matching social provider
        /// can sign out as well.
        /// </summary>
        private readonly Dictionary<string, ISocialLoginService> socialLoginServices;

        /// <summary>
        /// This handler and authErrorHandler may be null; every use checks for null before calling.
        /// </summary>
        private readonly IAuthenticationErrorHandler authenticationErrorHandler;
        private readonly IAuthErrorHandler authErrorHandler;

        /// <summary>
        /// These are plain subjects: a subscriber added late receives only the values published
        /// after it subscribed.
        /// </summary>
        private readonly ISubject<RegisterResponse> whenRegistrationCompleted = new Subject<RegisterResponse>();
        private readonly ISubject<ProfilesContainer> whenUserProfileReady = new Subject<ProfilesContainer>();
        private readonly ISubject<UserInfo> whenUserStateChanged = new Subject<UserInfo>();
        private readonly ISubject<bool> whenUserLoggedOut = new Subject<bool>();

        /// <summary>
        /// Allows one background sign-in at a time, so concurrent expired-token callbacks cannot
        /// all authenticate at once.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim backgroundLoginSemaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);

        public UserManager(
            IAlertService alertService,
            IAnaliticsService analyticsService,
            AppSettings appSettings,
            IAppDataContainer<BelberelSdkAppData> appDataContainer,
            ICredentialsService credentialsService,
            IAccountApiService accountApiService,
            IBelberelPushRegistration pushRegistration,
            ILocalizationService localizationService,
            ILocalPvrDevicesManager localPvrDevicesManager,
            IParentalControlManager parentalControlManager,
            IRegionManager regionManager,
            IResponseHandler responseHandler,
            Dordenor.Sdk.Portable.Services.ISentryClient sentryClient,
            ISettingsManager settingsManager,
            IStringsService stringsService,
            IToastService toastService,
            ITokenManager tokenManager,
            IUserProfileApiService userProfileApiService,
            IIndex<string, ISocialLoginService> socialLoginServicesIndex,
            ILifetimeScope scope)
        {
            this.alertService = alertService;
            this.analyticsService = analyticsService;
            this.appSettings = appSettings;
            this.appDataContainer = appDataContainer;
            this.credentialsService = credentialsService;
            this.accountApiService = accountApiService;
            this.pushRegistration = pushRegistration;
            this.localizationService = localizationService;
            this.localPvrDevicesManager = localPvrDevicesManager;
            this.parentalControlManager = parentalControlManager;
            this.regionManager = regionManager;
            this.responseHandler = responseHandler;
            this.sentryClient = sentryClient;
            this.settingsManager = settingsManager;
            this.stringsService = stringsService;
            this.toastService = toastService;
            this.tokenManager = tokenManager;
            this.userProfileApiService = userProfileApiService;
            // The index is copied into a dictionary once here, so FindSocialService does a plain
            // key lookup later.
            this.socialLoginServices = socialLoginServicesIndex.ToDictionary(typeof(Belberel.Social.Abstractions.Infrastructure.SocialConstants.Services));

            //this is resolved optionally cause we don't want to keep references to UI project in portable
            this.authenticationErrorHandler = scope.ResolveOptional<IAuthenticationErrorHandler>();
            this.authErrorHandler = scope.ResolveOptional<IAuthErrorHandler>();
            // Both start empty rather than null, so LogoutInternal and HandleExpiredTokenAsync can
            // use UserInfo before any sign-in has happened.
            UserInfo = new UserInfo();
            UserProfile = new GetProfileResponse();

            // These subscriptions are made in the constructor, so each profile publication updates
            // favorites and clears the recordings cache no matter who else is listening.
            whenUserProfileReady.Subscribe(SaveFavorites);
            whenUserProfileReady.Subscribe(ClearRecordings);
        }

        public GetProfileResponse UserProfile { get; set; }

        public IObservable<RegisterResponse> WhenRegistrationCompleted => whenRegistrationCompleted.AsObservable();

        public IObservable<ProfilesContainer> WhenUserProfileReady => whenUserProfileReady.AsObservable();

        public IObservable<UserInfo> WhenUserStateChanged => whenUserStateChanged.AsObservable();

        /// <summary>
        /// The value sent is IsLoggedIn, read right after LogoutInternal has cleared the token.
        /// </summary>
        public IObservable<bool> WhenUserLoggedOut => whenUserLoggedOut.AsObservable();

        /// <summary>
        /// Any token counts as signed in, expired or not; only NoData (no token) means signed out.
        /// </summary>
        public bool IsLoggedIn => tokenManager.TokenValidity != TokenValidity.NoData;

        /// <summary>
        /// Same value as IsLoggedIn, exposed under a second name.
        /// </summary>
        public bool IsLogged => IsLoggedIn;

        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// Set and cleared only by LogoutAsync. If an awaited step in LogoutAsync throws, the flag
        /// stays set.
        /// </summary>
        public bool IsLogoutInProgress { get; set; }

        /// <summary>
        /// Changed only through SetSessionRevoking and ResetSessionRevoking; nothing in this class
        /// reads it.
        /// </summary>
        public bool IsSessionRevoking { get; private set; }

        public async Task<bool> LogInAgainAsync()
        {
            var result = false;

            // Try auto login using saved token
            result = await AutoLoginUsingTokenAsync();

            // If there is no token or have expired, try using login and password to login
            if (!result)
            {
                // BackgroundLoginAsync clears the in-memory token before it authenticates. An
                // expired saved token therefore never survives this fallback.
                result = await BackgroundLoginAsync();
            }

            if (result)
            {
                // The breadcrumb is recorded only when one of the two paths succeeded.
                sentryClient.AddTrail(new Breadcrumb("user.logged"));
            }

            return result;
        }

        public async Task LogoutAsync()
        {
            sentryClient.AddTrail(new Breadcrumb("user.loggedout"));
            IsLogoutInProgress = true;

            // Read before LogoutInternal deletes the credentials, because the name is needed after
            // the backend call to find the social provider.
            var serviceName = await credentialsService.GetCustomPropertyAsync("Service");

            // Push unregistration and the backend logout both run while the token is still set,
            // since LogoutInternal clears it only at the end.
            await pushRegistration.UnregisterFromPushAsync();

            // Inform backend that we are logging out
            await accountApiService.LogoutAsync(
                new LogoutArgs
                {
                    Token = tokenManager.Token
                });

            if (FindSocialService(serviceName, out var socialLoginService))
            {
                // Runs only when the saved "Service" value names a registered social service, for
                // example not for the default "Dordenor" unless a service with that key exists.
                await socialLoginService.LogoutAsync();
            }

            toastService.ShowToast(stringsService.Format("sdk.logoutSuccessToast"));
            // Shared teardown: credentials, regions, token, user info, parental control, favorites
            // and profile are reset, then the state and logout events fire.
            LogoutInternal();
            IsLogoutInProgress = false;
        }

        /// <summary>
        /// Revokes the sessions of all the account's devices, then logs out here as LogoutAsync does.
        /// </summary>
        public async Task<bool> LogoutAllDevicesAsync()
        {
            var result = false;
            // Sends both the access token and the saved refresh token; an empty string is sent
            // when no refresh token was stored.
            var response = await accountApiService.RevokeUserSessionsAsync(
                new RevokeUserSessionsArgs
                {
                    Token = tokenManager.Token,
                    RefreshToken = AppSettings.GetValueOrDefault(refreshTokenKey, string.Empty)
                });

            // If the server refuses, nothing local changes and the method returns false. If it
            // accepts, true is returned only after the full local LogoutAsync has finished.
            await responseHandler.HandleAsync(
                response,
                async () =>
                {
                    await LogoutAsync();
                    result = true;
                });

            return result;
        }

        public async Task<bool> AuthenticateAsync(string login, string password, IDictionary<string, string> additionalInfo, bool saveCredentials)
        {
            // Set only inside the success callback; every other path returns false.
            var returnValue = false;

            // A missing dictionary is replaced, and "Dordenor" is the default service, so the
            // stored credentials always carry a "Service" entry for later background sign-in and
            // social logout.
            additionalInfo = additionalInfo ?? new Dictionary<string, string>();

            if (!additionalInfo.ContainsKey("Service"))
            {
                additionalInfo["Service"] = "Dordenor";
            }
            
            // The request gets a copy, so the user id added to additionalInfo later in the success
            // callback does not change what was sent. A non-null caller dictionary is itself
            // modified ("Service" and the user id are added).
            var response = await accountApiService.AuthenticateAsync(
                new AuthenticateArgs
                {
                    Login = login,
                    Password = password,
                    AdditionalInfo = new Dictionary<string, string>(additionalInfo)
                });

            // Replaces the server's text for UnknownClient with the app's bad-login-or-password
            // text before the response handler or an alert shows it.
            if (response.ApiResponse != null && response.ApiResponse.Result != null &&
                !response.ApiResponse.Result.Success && response.ApiResponse.Result.Code == ServiceResponse.ServiceResult.UnknownClient)
            {
                response.ApiResponse.Result.DisplayMessage = stringsService.Format("sdk.loginFailureBadLoginOrPassword");
            }

            // A missing e-mail from an external provider is handed off with the partial profile
            // kept in UserProfile. The method returns false here without going through the
            // response handler, so no alert is shown from this method.
            if (response.ApiResponse != null && response.ApiResponse.Result != null && !response.ApiResponse.Result.Success &&
                authenticationErrorHandler != null && response.ApiResponse.Result.Code == VellaTix.Contracts.ServiceResponseExtensions.ErrorCodes.ExternalAuthenticationNoEmail)
            {
                UserProfile = response.ApiResponse.Profile;
                await authenticationErrorHandler.HandleMissingEmailAsync();
                return false;
            }

            await responseHandler.HandleAsync(
                response,
                async () => 
                {
                    // The server's login, when present, replaces the one typed in, and it is used
                    // both for the display name and for the saved credentials.
                    if (!string.IsNullOrWhiteSpace(response.ApiResponse.Profile?.Login))
                    {
                        login = response.ApiResponse.Profile?.Login;
                    }

                    // Stored in the custom properties, so the saved credentials carry the user id
                    // for AutoLoginUsingTokenAsync.
                    additionalInfo[credentialsUserIdKey] = response.ApiResponse.UserId.ToString();
                    
                    UserInfo = new UserInfo
                    {
                        DisplayName = login,
                        UserId = response.ApiResponse.UserId.ToString()
                    };

                    // The previous profile is kept so that subscribers get old and new together in
                    // the ProfilesContainer.
                    var oldProfile = UserProfile;
                    UserProfile = response.ApiResponse.Profile;
                    parentalControlManager.SaveParentalControlFromAttributes(response.ApiResponse.Profile.Attributes);
                    regionManager.UpdateRegions(UserProfile.Regions);
                    
                    returnValue = true;

                    // Background sign-in passes false here, because it is replaying credentials
                    // that are already stored.
                    if (saveCredentials)
                    {
                        await credentialsService.SaveCredentialsAsync(login, password, additionalInfo);
                    }

                    // The refresh token may be absent from the response, in which case null is
                    // persisted under its key.
                    await SaveAuthenticationData(response.ApiResponse.Token, response.ApiResponse.TokenExpirationTime, response.ApiResponse.RefreshToken?.Token);

                    // False because the profile already came with the sign-in response; only push
                    // registration is left to do.
                    await PostLoginActionsAsync(false);

                    // Profile subscribers (favorites, recordings) run before the user-state event
                    // is published.
                    whenUserProfileReady.OnNext(new ProfilesContainer(oldProfile, UserProfile));
                    whenUserStateChanged.OnNext(UserInfo);
                },
                async () =>
                {
                    // The app's auth error handler gives a code its own handler with the sign-in's
                    // data (10900: more sign-in data, 10533: an e-mail) and shows the others' alerts.
                    if (authErrorHandler != null)
                    {
                        await authErrorHandler.HandleErrorAsync(response.ApiResponse.Result, additionalInfo);
                        return;
                    }

                    // Without the app handler, the title is chosen by code. UnknownClient and an
                    // unavailable external service get the login alert title, and every other code
                    // gets the app name. For example, InactiveAccount shows the app name with the
                    // resend-activation text.
                    string title = string.Empty;
                    string message = string.Empty;

                    if (response.ApiResponse.Result.Code == ServiceResponse.ServiceResult.UnknownClient || response.ApiResponse.Result.Code == ServiceResponse.ServiceResult.ExternalAuthenticationServiceNotAvailable)
                    {
                        title = stringsService.Format("sdk.loginAlertTitle");
                    }
                    else
                    {
                        title = appSettings.AppName;
                    }

                    if(response.ApiResponse.Result.Code == ServiceResponse.ServiceResult.ExternalAuthenticationServiceNotAvailable)
                    {
                        message = $"{stringsService.Format("sdk.externalAuthenticationServiceNotAvailable")} (10532)";
                    }
                    else if (response.ApiResponse.Result.Code == ServiceResponse.ServiceResult.InactiveAccount)
                    {
                        message = stringsService.Format("sdk.inactiveAccountResend");
                    }
                
                    // Any code without its own text falls back to the response handler's message
                    // for the result.
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        message = responseHandler.GetErrorMessageBaseOnResponse(response?.ApiResponse?.Result);
                    }

                    await alertService.DisplayAlertAsync(title, message, stringsService.Format("sdk.ok"));
                });

            return returnValue;
        }

        /// <summary>
        /// Hands the token to the token manager and persists it with its expiry and the refresh token.
        /// </summary>
        public async Task SaveAuthenticationData(string token, DateTimeOffset? tokenExpiration, string refreshToken)
        {
            tokenManager.Token = token;
            tokenManager.TokenExpirationTime = tokenExpiration;

            // The expiry is stored as a round-trip "o" string, so AutoLoginUsingTokenAsync can
            // parse it back with its offset; a missing expiry is stored as null.
            AppSettings.AddOrUpdateValue("token", token);
            AppSettings.AddOrUpdateValue("tokenExpirationTime", tokenExpiration.HasValue ? tokenExpiration.Value.ToString("o") : null);
            AppSettings.AddOrUpdateValue(refreshTokenKey, refreshToken);
        }

        /// <summary>
        /// Gets a new token for the stored refresh token; false when there is none or the server refuses it.
        /// </summary>
        public async Task<bool> RefreshAuthTokenAsync()
        {
            var refreshToken = AppSettings.GetValueOrDefault(refreshTokenKey, string.Empty);
            // Without a refresh token no request is made, and the caller gets false.
            if (string.IsNullOrWhiteSpace(refreshToken))
            {
                return false;
            }

            var response = await accountApiService.RefreshAuthTokenAsync(
                new RefreshAuthTokenArgs
                {
                    RefreshToken = refreshToken,
                    LongExpiration = true
                });

            var result = false;
            await responseHandler.HandleAsync(
                response,
                async () =>
                {
                    // The token and expiry come from the response, and the same refresh token is
                    // stored again.
                    await SaveAuthenticationData(response.ApiResponse.Token, response.ApiResponse.TokenExpirationTime, refreshToken);
                    result = true;
                });

            return result;
        }

        public async Task GetUserProfileAsync()
        {
            var response = await userProfileApiService.GetUserProfileAsync(
                new GetProfileArgs
                {
                    Token = tokenManager.Token
                });

            // No failure callback is passed, so on a refused request UserProfile and the regions
            // stay as they were and no profile event fires.
            await responseHandler.HandleAsync(
                response,
                () =>
                {
                    var oldProfile = UserProfile;
                    UserProfile = response.ApiResponse;
                    regionManager.UpdateRegions(UserProfile.Regions);
                    parentalControlManager.SaveParentalControlFromAttributes(response.ApiResponse.Attributes);
                    // Publishing here also runs SaveFavorites and ClearRecordings through the
                    // constructor's subscriptions.
                    whenUserProfileReady.OnNext(new ProfilesContainer(oldProfile, UserProfile));
                });
        }

        public async Task<bool> RegisterAsync(string email, string password, IDictionary<string, bool> agreements,
            IDictionary<string, string> additionalInfo = null, string telephoneNumber = null, BillingAddress billingAddress = null)
        {
            var returnValue = false;

            // A null agreements dictionary becomes empty. Empty or whitespace e-mail or password
            // returns false before any request is made.
            agreements = agreements ?? new Dictionary<string, bool>();

            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(password))
            {
                return false;
            }
            var response = await accountApiService.RegisterAsync(
                new RegisterArgs { Email = email, Password = password, Agreements = new Dictionary<string, bool>(agreements), AdditionalInfo = additionalInfo, TelephoneNumber = telephoneNumber });

            await responseHandler.HandleAsync(
                response,
                async () => 
                {                                        
                    // A missing user id becomes 0.
                    var userId = response.ApiResponse.UserId ?? 0;

                    var credentials = new Dictionary<string, string>();
                    credentials[credentialsUserIdKey] = userId.ToString();

                    // Only the e-mail and password are saved, which is enough for
                    // AutoLoginUsingTokenAsync, since it requires just a user name besides the
                    // token.
                    await credentialsService.SaveCredentialsAsync(email, password);
                    // The token goes only into the settings store, not into the token manager;
                    // AutoLoginUsingTokenAsync later picks it up from there.
                    AppSettings.AddOrUpdateValue("token", response.ApiResponse.TokenValue);
                    AppSettings.AddOrUpdateValue("tokenExpirationTime", response.ApiResponse.TokenExpirationTime.HasValue ? response.ApiResponse.TokenExpirationTime.Value.ToString("o") : null);
                    returnValue = true;
                    // The activation window is shown in hours: for example, 1440 minutes gives 24.
                    toastService.ShowToast(stringsService.Format("sdk.inactiveAccount", response.ApiResponse.AuthorizationExpirationTimeInMinutes / 60), ToastLength.Long);
                },
                async () =>
                {
                    var title = string.Empty;

                    if (response.ApiResponse.Result.Code == ServiceResponse.ServiceResult.LoginAlreadyExists)
                    {
                        title = stringsService.Format("sdk.loginAlreadyExists");
                    }
                    else if (response.ApiResponse.Result.Code == 9509)
                    {
                        // The message for this code carries the password policy's minimum length,
                        // or 0 when no policy came back.
                        title = stringsService.Format("sdk.passwordRequirementsMinLengthMobile", (response.ApiResponse.PolicyConfig?.MinLength ?? 0).ToString());
                    }
                    else
                    {
                        title = stringsService.Format("sdk.validationError");
                    }
                    
                    await alertService.DisplayAlertAsync(appSettings.AppName, title, stringsService.Format("sdk.ok"));
                });

            if (returnValue)
            {
                // Published only after the success callback has saved the credentials and token,
                // and before the token sign-in.
                whenRegistrationCompleted.OnNext(response.ApiResponse);
                await AutoLoginUsingTokenAsync();

                // The register call takes no billing address; it is sent with the new token.
                if (billingAddress != null && IsLoggedIn)
                {
                    await UpdateUserDataAsync(billingAddress);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// The registration the social sign-in views call (the same as RegisterAsync without phone and billing data).
        /// </summary>
        Task<bool> IUserManagerAdapterService.RegisterAsync(string email, string password, IDictionary<string, bool> agreements, IDictionary<string, string> additionalInfo)
        {
            // The phone number and billing address keep their null defaults.
            return RegisterAsync(email, password, agreements, additionalInfo);
        }

        public async Task UpdateUserPasswordAsync(string password)
        {
            // Only the stored credentials change; this method sends nothing to the server.
            await credentialsService.UpdatePasswordAsync(password);
        }

        /// <summary>
        /// Checks the login and password (or social data) against the account currently signed in,
        /// without changing the session.
        /// </summary>
        public async Task<bool> VerifyUserByCurrentAuthenticationAsync(string login, string password, Dictionary<string, string> additionalInfo)
        {
            var result = false;
            var response = await accountApiService.VerifyUserByCurrentAuthenticationAsync(
                new VerifyUserByCurrentAuthMethodArgs
                {
                    Login = login,
                    Password = password,
                    AdditionalInfo = additionalInfo,
                    LongExpiration = true
                });

            // No failure callback is passed, so a refusal is left to the response handler's
            // default handling. The local token and UserInfo are never touched.
            await responseHandler.HandleAsync(response, () => { result = true; });

            return result;
        }

        /// <summary>
        /// Deletes the account on the server; the local session ends as on an expired session.
        /// </summary>
        public async Task<bool> DeleteUserAccount()
        {
            var result = false;
            var response = await accountApiService.DeleteAccountAsync();

            await responseHandler.HandleAsync(
                response,
                async () =>
                {
                    // Push is unregistered before the local teardown. No toast is shown, unlike
                    // HandleExpiredSession.
                    await pushRegistration.UnregisterFromPushAsync();
                    LogoutInternal();
                    result = true;
                });

            return result;
        }

        /// <summary>
        /// Sends the billing address and reloads the profile that carries it.
        /// </summary>
        public async Task<bool> UpdateUserDataAsync(BillingAddress billingAddress)
        {
            var result = false;
            var response = await accountApiService.SetUserDataAsync(
                new UserDataArgs
                {
                    Token = tokenManager.Token,
                    BillingAddress = billingAddress
                });

            await responseHandler.HandleAsync(
                response,
                async () =>
                {
                    // True is returned only after the reloaded profile has been applied and
                    // published.
                    await GetUserProfileAsync();
                    result = true;
                });

            return result;
        }

        public void SetSessionRevoking()
        {
            IsSessionRevoking = true;
        }

        public void ResetSessionRevoking()
        {
            IsSessionRevoking = false;
        }

        public void HandleExpiredSession()
        {
            // The toast comes first, then the same local teardown as a normal logout, without any
            // backend logout call.
            toastService.ShowToast(stringsService.Format("sdk.sessionExpiredInfo"));
            LogoutInternal();
        }

        /// <summary>
        /// The response handler's answer to a refused token (codes 9507/9003): a background sign-in with the
        /// saved credentials, not the saved token that was refused; when it fails the session ends.
        /// </summary>
        public async Task<bool> HandleExpiredTokenAsync<T>(Dordenor.Sdk.Abstractions.Data.ApiResponseWrapper<T> response) where T : ServiceResponse
        {
            // The response argument is not read, and the method returns true whether or not the
            // sign-in succeeded.
            if (!await BackgroundLoginAsync())
            {
                toastService.ShowToast(stringsService.Format("sdk.sessionExpiredInfo"));
                // A refused saved log-in has logged out already (it clears UserId).
                if (UserInfo.UserId != null)
                {
                    LogoutInternal();
                }
            }

            return true;
        }

        private async Task<bool> BackgroundLoginAsync()
        {
            // Clearing the token before waiting means that Valid at the check below can only come
            // from another caller that signed in while this one waited. For example, two
            // expired-token callbacks arrive together; the first authenticates, and the second
            // finds Valid and returns without a second request.
            tokenManager.Token = null;
            tokenManager.TokenExpirationTime = null;

            var result = false;
            await backgroundLoginSemaphoreSlim.WaitAsync();
            try
            {
                // Someone just performed the login
                if (tokenManager.TokenValidity == TokenValidity.Valid)
                {
                    return true;
                }

                // Previously entered username and password should be saved to settings
                var credentials = await credentialsService.GetCredentialsAsync();
                var username = credentials?.UserName;
                var password = credentials?.Password;
                var additionalInfo = await credentialsService.ReadAllCustomPropertiesAsync();

                // If they do not exist user will be logged out
                if (string.IsNullOrWhiteSpace(username) && string.IsNullOrWhiteSpace(password) && additionalInfo.Count == 0)
                {
                    return false;
                }

                // saveCredentials is false because these values are already stored.
                result = await AuthenticateAsync(username, password, additionalInfo, false);
                if (!result)
                {
                    analyticsService.SendEvent("Error", "Appeared", "Auto Login");

                    // A refused replay ends the session, which is why HandleExpiredTokenAsync
                    // finds UserId already null.
                    LogoutInternal();
                }
            }
            finally
            {
                // Released in finally, so a throwing sign-in does not block later callers.
                backgroundLoginSemaphoreSlim.Release();
            }
            return result;
        }

        private async Task<bool> AutoLoginUsingTokenAsync()
        {
            var result = false;
            // First check that we have userName to see if user has logged in from this device
            var userName = (await credentialsService.GetCredentialsAsync())?.UserName;
            var token = AppSettings.GetValueOrDefault("token", string.Empty);
            var tokenExpirationTimeString = AppSettings.GetValueOrDefault("tokenExpirationTime", string.Empty);

            if (!string.IsNullOrWhiteSpace(token) && !string.IsNullOrWhiteSpace(tokenExpirationTimeString) && !string.IsNullOrWhiteSpace(userName))
            {
                // The parse result is ignored. On failure tokenExpirationTime keeps the default
                // DateTimeOffset (MinValue), so the check below is false and no sign-in happens.
                DateTimeOffset.TryParse(tokenExpirationTimeString, out var tokenExpirationTime);
                // May be null when credentials were saved without the user-id property, for
                // example after RegisterAsync.
                var userId = await credentialsService.GetCustomPropertyAsync(credentialsUserIdKey);

                // An expired token is not refreshed here; the method returns false and leaves the
                // stored token in place.
                if (DateTimeOffset.Now < tokenExpirationTime)
                {
                    UserInfo = new UserInfo
                    {
                        DisplayName = userName,
                        UserId = userId
                    };

                    tokenManager.Token = token;
                    tokenManager.TokenExpirationTime = tokenExpirationTime;
                    // True because this path has no profile yet, so it is loaded together with
                    // push registration.
                    await PostLoginActionsAsync(true);
                    result = true;
                }
            }
            return result;
        }

        private async Task PostLoginActionsAsync(bool getUserProfile)
        {
            // Both calls start when they are added, so the profile load and push registration run
            // at the same time and are awaited together.
            var taskService = new ParallelTaskService();

            if (getUserProfile)
            {
                taskService.AddTask(GetUserProfileAsync());
            }

            taskService.AddTask(pushRegistration.RegisterForPushAsync());

            await taskService.WaitForAllAsync();
        }

        private void SaveFavorites(ProfilesContainer profilesContainer)
        {
            var userProfile = profilesContainer.NewProfile;
            if (userProfile == null)
            {
                // A null new profile leaves the stored favorites unchanged.
                return;
            }

            // An unparsable or missing setting leaves the display option at the enum's default
            // value.
            Enum.TryParse(settingsManager.GetSetting<string>("VellaTix.Config.ChannelListFavoritesDisplay"), out ChannelListFavoritesDisplayOption channelListFavoritesDisplayOption);

            var favoritesConfig = new FavoritesConfig()
            {
                DisplayOption = channelListFavoritesDisplayOption
            };
            
            // Playlists must not be null; a profile without a "favourites" entry yields an empty
            // favorites list.
            if (userProfile.Playlists.TryGetValue("favourites", out var favorites))
            {
                favoritesConfig.Favorites.AddRange(favorites);
            }
            
            // Marked as downloaded even when the list is empty, so an empty list is treated as a
            // real answer from the server.
            favoritesConfig.AreFavoritesDownloaded = true;
            // Replaces the whole favorites config rather than merging into it.
            appDataContainer.Data.Favorites = favoritesConfig;
        }

        private void LogoutInternal()
        {
            credentialsService.DeleteCredentials();
            regionManager.ClearRegions();
            tokenManager.Token = null;
            tokenManager.TokenExpirationTime = null;
            // The existing UserInfo object is cleared rather than replaced, so anyone holding that
            // instance also sees it emptied.
            UserInfo.UserId = null;
            UserInfo.DisplayName = null;
            parentalControlManager.ResetParentalControl();
            appDataContainer.Data.Favorites = new FavoritesConfig();
            UserProfile = new GetProfileResponse();
            // The state event goes out first, then the logged-out event with the value IsLoggedIn
            // has after the token was cleared.
            whenUserStateChanged.OnNext(UserInfo);
            whenUserLoggedOut.OnNext(IsLoggedIn);
        }


        private void ClearRecordings(ProfilesContainer profilesContainer)
        {
            // The argument is ignored: every profile publication, changed or not, clears the
            // cached recordings so they are reloaded.
            appDataContainer.Data.Recordings.RecordingsList = null;
            appDataContainer.Data.Recordings.LastUpdateDate = null;
        }

        private bool FindSocialService(string serviceKey, out ISocialLoginService socialLoginService)
        {
            // A null or blank key yields false with a null service, so LogoutAsync skips the
            // social logout.
            if (string.IsNullOrWhiteSpace(serviceKey))
            {
                socialLoginService = null;
                return false;
            }

            return socialLoginServices.TryGetValue(serviceKey, out socialLoginService);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the manager.
        /// </summary>
        /// <param name="disposing">
        /// It will be true when the disposal is done from <see cref="Dispose"/> method and
        /// false when it is done from the finalizer.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing, so the subjects are completed only once.
            if (!disposed)
            {
                if (disposing)
                {
                    // Completing the subjects ends the subscriptions, including the manager's own
                    // favorites and recordings handlers.
                    whenRegistrationCompleted.OnCompleted();
                    whenUserProfileReady.OnCompleted();
                    whenUserStateChanged.OnCompleted();
                }

                disposed = true;
            }
        }
    }
}
