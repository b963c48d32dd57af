/*
 * Sends profile requests to the account service through the HTTP client inherited from
 * DordenorApiService: a GET that reads the profile and a POST that sets user data. Before sending,
 * each call writes a field into the caller's args object, either the device platform codename or
 * the current token. The caller's object is therefore changed by the call.
 */
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class UserProfileApiService : DordenorApiService, IUserProfileApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Joined with an operation name to form request paths, such as
        /// "VellaTixAccount/GetProfile".
        /// </summary>
        private readonly string serviceCodename = "VellaTixAccount";

        public UserProfileApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ILifetimeScope scope, ITokenManager tokenManager)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetProfileResponse>> GetUserProfileAsync(GetProfileArgs args,
            CancellationToken cancellationToken = default)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            var apiRequestData = new ApiRequestData<GetProfileArgs>(serviceCodename + "/GetProfile", args)
            {
                CancellationToken = cancellationToken
            };

            // The cancellation token travels inside the request data rather than as a separate
            // argument.
            return httpClientService.DoGetAsync<GetProfileArgs, GetProfileResponse>(apiRequestData);
        }

        public Task<ApiResponseWrapper<SetUserDataResponse>> SetUserData(SetUserDataArgs args)
        {
            // The token is read at call time, so it reflects whatever the token manager holds when
            // the request is made.
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<SetUserDataArgs, SetUserDataResponse>(new ApiRequestData<SetUserDataArgs>(serviceCodename + "/SetUserData", args));
        }
    }
}
