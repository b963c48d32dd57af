/*
 * Sends account operations as POST requests to routes under one prefix, through the HTTP client
 * service inherited from the base class. Each method first stamps fields onto the caller's args
 * object, which is changed in place. It then wraps the args in an ApiRequestData with a target
 * route and awaits the post. The platform codename is stamped for every call except logout, and
 * the change and set password calls also add the current token. The wrapped response is returned
 * to the caller as it comes back.
 */
using Autofac;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Contracts.Messages;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;
using LogoutArgs = VellaTix.Contracts.Messages.LogoutArgs;
using LogoutResponse = VellaTix.Contracts.Messages.LogoutResponse;
using SetLocalPasswordResult = VellaTix.Sdk.Abstractions.Contracts.Messages.SetLocalPasswordResult;
using RequestLocalPasswordResetResult = VellaTix.Sdk.Abstractions.Contracts.Messages.RequestLocalPasswordResetResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Sends account calls to endpoints under the "VellaTixAccount" prefix, filling device and
    /// token fields on the caller's args before posting.
    /// </summary>
    public class VellaTixAccountApiService : DordenorApiService, IVellaTixAccountApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Route prefix for every request in this class, for example
        /// "VellaTixAccount/Authenticate".
        /// </summary>
        private readonly string serviceCodename = "VellaTixAccount";

        /// <summary>
        /// Device platform and token manager are kept for stamping args, while settings and
        /// lifetime scope go to the base class.
        /// </summary>
        public VellaTixAccountApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) :
            base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public async Task<ApiResponseWrapper<AuthenticateResponse>> AuthenticateAsync(AuthenticateArgs args)
        {
            // This overwrites any PlatformCodename the caller had set on args.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // Every authentication request asks for long expiration, and any value the caller put
            // in LongExpiration is overwritten.
            args.LongExpiration = true;
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context, such as a UI thread.
            return await httpClientService.DoPostAsync<AuthenticateArgs, AuthenticateResponse>(new ApiRequestData<AuthenticateArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/Authenticate"
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts the args unchanged: no platform codename or token is added, so whatever the caller
        /// put in them is what gets sent.
        /// </summary>
        public async Task<ApiResponseWrapper<LogoutResponse>> LogoutAsync(LogoutArgs args)
        {
            return await httpClientService.DoPostAsync<LogoutArgs, LogoutResponse>(new ApiRequestData<LogoutArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/Logout"
            }).ConfigureAwait(false);
        }

        public async Task<ApiResponseWrapper<RegisterResponse>> RegisterAsync(RegisterArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return await httpClientService.DoPostAsync<RegisterArgs, RegisterResponse>(new ApiRequestData<RegisterArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/Register"
            }).ConfigureAwait(false);
        }

        public async Task<ApiResponseWrapper<LocalChangePasswordResult>> ChangeUserPasswordAsync(BelberelLocalChangePasswordArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // The token is read at call time, so the value sent is whatever the token manager
            // holds when this method runs.
            args.TokenValue = tokenManager.Token;
            return await httpClientService.DoPostAsync<BelberelLocalChangePasswordArgs, LocalChangePasswordResult>(new ApiRequestData<BelberelLocalChangePasswordArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/ChangePassword"
            }).ConfigureAwait(false);
        }

        public async Task<ApiResponseWrapper<SetLocalPasswordResult>> SetUserPasswordAsync(BelberelSetLocalPasswordArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // As in ChangeUserPasswordAsync, the token is taken from the token manager at call
            // time and overwrites the caller's value.
            args.TokenValue = tokenManager.Token;
            return await httpClientService.DoPostAsync<BelberelSetLocalPasswordArgs, SetLocalPasswordResult>(new ApiRequestData<BelberelSetLocalPasswordArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/SetPassword"
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds only the platform codename, with no token, unlike the two password calls above.
        /// </summary>
        public async Task<ApiResponseWrapper<RequestLocalPasswordResetResult>> RequestPasswordReset(RequestLocalPasswordResetArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return await httpClientService.DoPostAsync<RequestLocalPasswordResetArgs, RequestLocalPasswordResetResult>(new ApiRequestData<RequestLocalPasswordResetArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/RequestPasswordReset"
            }).ConfigureAwait(false);
        }
    }
}
