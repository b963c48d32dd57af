/*
 * Sends the user's attribute, message and PIN requests to the server. Each method fills the
 * caller's args with the token that tokenManager holds at the moment of the call, and the
 * attribute and message calls also add the device's platform codename. It then passes the args
 * with the path "BelberelUser/<Method>" to the inherited httpClientService: reads go as GET and
 * changes as POST. The args object is changed in place, so after the call the caller's instance
 * still carries the token. The class keeps no state of its own apart from the injected services.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Client for the user's attributes (parental control, preferences), messages and PIN under the
    /// "BelberelUser" codename; every call carries the current token.
    /// </summary>
    public class BelberelUserApiService : DordenorApiService, IBelberelUserApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Prefix of every target URL, so that, for example, GetUserMessagesAsync targets
        /// "BelberelUser/GetUserMessages".
        /// </summary>
        private readonly string serviceCodename = "BelberelUser";

        /// <summary>
        /// appSettings and scope are only handed to the base class, which provides the
        /// httpClientService used by every method here.
        /// </summary>
        public BelberelUserApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetUserAttributesResponse>> GetUserAttributesAsync(GetUserAttributesArgs args)
        {
            // Any token the caller set on args is replaced, so a token refreshed between two calls
            // is picked up by the next one.
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoGetAsync<GetUserAttributesArgs, GetUserAttributesResponse>(
                new ApiRequestData<GetUserAttributesArgs>($"{serviceCodename}/GetUserAttributes", args));
        }

        public Task<ApiResponseWrapper<GetUserMessagesResponse>> GetUserMessagesAsync(GetUserMessagesArgs args)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoGetAsync<GetUserMessagesArgs, GetUserMessagesResponse>(
                new ApiRequestData<GetUserMessagesArgs>($"{serviceCodename}/GetUserMessages", args));
        }

        /// <summary>
        /// Marking messages as read changes server state and therefore goes out as a POST, like the
        /// set and PIN calls below.
        /// </summary>
        public Task<ApiResponseWrapper<MarkAsReadResponse>> MarkAsReadAsync(MarkAsReadArgs args)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<MarkAsReadArgs, MarkAsReadResponse>(
                new ApiRequestData<MarkAsReadArgs>($"{serviceCodename}/MarkAsRead", args));
        }

        public Task<ApiResponseWrapper<SetUserAttributesResponse>> SetUserAttributesAsync(SetUserAttributesArgs args)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<SetUserAttributesArgs, SetUserAttributesResponse>(
                new ApiRequestData<SetUserAttributesArgs>($"{serviceCodename}/SetUserAttributes", args));
        }

        /// <summary>
        /// The PIN calls set only the token. Unlike the attribute and message calls, no platform
        /// codename is written to their args.
        /// </summary>
        public Task<ApiResponseWrapper<SetUserPinCodeResponse>> SetUserPinCodeAsync(SetUserPinCodeArgs args)
        {
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<SetUserPinCodeArgs, SetUserPinCodeResponse>(
                new ApiRequestData<SetUserPinCodeArgs>($"{serviceCodename}/SetUserPinCode", args));
        }

        public Task<ApiResponseWrapper<UpdateUserPinCodeResponse>> UpdateUserPinCodeAsync(UpdateUserPinCodeArgs args)
        {
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<UpdateUserPinCodeArgs, UpdateUserPinCodeResponse>(
                new ApiRequestData<UpdateUserPinCodeArgs>($"{serviceCodename}/UpdateUserPinCode", args));
        }

        public Task<ApiResponseWrapper<ValidateUserPinCodeResponse>> ValidateUserPinCodeAsync(ValidateUserPinCodeArgs args)
        {
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<ValidateUserPinCodeArgs, ValidateUserPinCodeResponse>(
                new ApiRequestData<ValidateUserPinCodeArgs>($"{serviceCodename}/ValidateUserPinCode", args));
        }
    }
}
