/*
 * Each call copies the device's platform codename and the token manager's current token onto the
 * args object it receives, which changes the caller's object. It then posts that object to the
 * codename's route for the action and hands back the wrapped response unchanged. Nothing is
 * cached: both values are read at call time, so a refreshed token is picked up by the next call.
 * Which fields are filled in differs from call to call, so a caller must set the rest itself.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using AuthenticateArgs = VellaTix.Contracts.Messages.AuthenticateArgs;
using RefreshAuthTokenArgs = VellaTix.Contracts.Messages.RefreshAuthTokenArgs;
using RefreshAuthTokenResponse = VellaTix.Contracts.Messages.RefreshAuthTokenResponse;
using RegisterArgs = VellaTix.Contracts.Messages.RegisterArgs;
using RegisterResponse = VellaTix.Contracts.Messages.RegisterResponse;
using RevokeUserSessionsArgs = VellaTix.Contracts.Messages.RevokeUserSessionsArgs;
using RevokeUserSessionsResponse = VellaTix.Contracts.Messages.RevokeUserSessionsResponse;
using VerifyUserByCurrentAuthMethodArgs = VellaTix.Contracts.Messages.VerifyUserByCurrentAuthMethodArgs;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Client for the account endpoints under the "VellaTixAccount" codename, in the form the user
    /// manager calls them (authentication answer with the profile, token refresh, sessions, account
    /// deletion); registration and the password calls are VellaTixAccountApiService's. Platform and
    /// token are filled in from the device and the token manager.
    /// </summary>
    public class AccountApiService : VellaTixAccountApiService, IAccountApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Every route here is this codename, a slash and the action name.
        /// </summary>
        private readonly string serviceCodename = "VellaTixAccount";

        public AccountApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, devicePlatform, tokenManager, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        /// <summary>
        /// new hides the base method, so a call through a base-typed reference reaches the base
        /// version; this one's answer type carries the profile.
        /// </summary>
        public new Task<ApiResponseWrapper<AuthenticateResponse<GetProfileResponse>>> AuthenticateAsync(AuthenticateArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // Long expiration is always requested, whatever the caller set.
            args.LongExpiration = true;
            return httpClientService.DoPostAsync<AuthenticateArgs, AuthenticateResponse<GetProfileResponse>>(
                new ApiRequestData<AuthenticateArgs>($"{serviceCodename}/Authenticate", args));
        }

        public Task<ApiResponseWrapper<LogoutResponse>> LogoutAsync(LogoutArgs args)
        {
            // A token the caller put in the args is kept; only a null one is filled in from the
            // token manager.
            args.Token = args.Token ?? tokenManager.Token;
            return httpClientService.DoPostAsync<LogoutArgs, LogoutResponse>(
                new ApiRequestData<LogoutArgs>($"{serviceCodename}/Logout", args));
        }

        /// <summary>
        /// This also hides the base method; here the token goes into TokenValue rather than Token.
        /// </summary>
        public new Task<ApiResponseWrapper<LocalChangePasswordResult>> ChangeUserPasswordAsync(BelberelLocalChangePasswordArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;
            return httpClientService.DoPostAsync<BelberelLocalChangePasswordArgs, LocalChangePasswordResult>(
                new ApiRequestData<BelberelLocalChangePasswordArgs>($"{serviceCodename}/ChangePassword", args));
        }

        public Task<ApiResponseWrapper<RevokeUserSessionsResponse>> RevokeUserSessionsAsync(RevokeUserSessionsArgs args)
        {
            // Any token already in the args is replaced by the current one.
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<RevokeUserSessionsArgs, RevokeUserSessionsResponse>(
                new ApiRequestData<RevokeUserSessionsArgs>($"{serviceCodename}/RevokeUserSessions", args));
        }

        public Task<ApiResponseWrapper<RefreshAuthTokenResponse>> RefreshAuthTokenAsync(RefreshAuthTokenArgs args)
        {
            // Only the platform is filled in; the rest of the args stay as the caller set them.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<RefreshAuthTokenArgs, RefreshAuthTokenResponse>(
                new ApiRequestData<RefreshAuthTokenArgs>($"{serviceCodename}/RefreshAuthToken", args));
        }

        public Task<ApiResponseWrapper<VerifyUserByCurrentAuthenticationMethodResponse>> VerifyUserByCurrentAuthenticationAsync(VerifyUserByCurrentAuthMethodArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // Both the platform and the current token are set, overwriting the caller's values.
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<VerifyUserByCurrentAuthMethodArgs, VerifyUserByCurrentAuthenticationMethodResponse>(
                new ApiRequestData<VerifyUserByCurrentAuthMethodArgs>($"{serviceCodename}/VerifyUserByCurrentAuthenticationMethod", args));
        }

        public Task<ApiResponseWrapper<DeleteAccountResponse>> DeleteAccountAsync()
        {
            // The args are built here from the current token and platform, so the caller passes
            // nothing.
            var args = new DeleteAccountArgs
            {
                Token = tokenManager.Token,
                PlatformCodename = devicePlatform.PlatformCodename
            };
            return httpClientService.DoPostAsync<DeleteAccountArgs, DeleteAccountResponse>(
                new ApiRequestData<DeleteAccountArgs>($"{serviceCodename}/DeleteAccount", args));
        }

        public Task<ApiResponseWrapper<UserDataResponse>> SetUserDataAsync(UserDataArgs args)
        {
            // Sent exactly as given, with neither platform nor token filled in.
            return httpClientService.DoPostAsync<UserDataArgs, UserDataResponse>(
                new ApiRequestData<UserDataArgs>($"{serviceCodename}/SetUserData", args));
        }
    }
}
