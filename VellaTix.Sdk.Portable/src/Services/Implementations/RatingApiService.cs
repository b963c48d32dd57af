/*
 * Sends the user's rate-this-app state change as a POST, stamping the caller's args with the
 * current token only.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RatingApiService : DordenorApiService, IRatingApiService
    {
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// A const, unlike the readonly codename fields in the other services, and used as the
        /// first path segment of the route.
        /// </summary>
        private const string ServiceCodename = "VellaTixRateThisApp";

        public RatingApiService(AppSettings appSettings, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<ChangeUserRateThisAppStateResponse>> ChangeUserRateThisAppState(ChangeUserRateThisAppStateArgs args)
        {
            // No platform codename is set on this request; only the token is stamped.
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<ChangeUserRateThisAppStateArgs, ChangeUserRateThisAppStateResponse>(
                new ApiRequestData<ChangeUserRateThisAppStateArgs>($@"{ServiceCodename}/ChangeUserRateThisAppState", args));
        }
    }
}
