/*
 * Wraps the Agreement service endpoints over the inherited HTTP client service. Each method sends
 * the caller's args to the "Agreement/" route named after the operation, using GET for reads and
 * POST for writes, and returns the response wrapper unchanged. Every method except
 * GetAgreementsAsync first overwrites args.UserToken with the token manager's current token. The
 * caller's args object is therefore modified, and any token it already held is replaced.
 */
using System.Threading.Tasks;

using VellaTix.Sdk.Abstractions.Data;
using Dordenor.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Video.Agreements.Messages;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class AgreementApiService : DordenorApiService, IAgreementApiService
    {
        private readonly ITokenManager tokenManager;

        /// <summary>
        /// Prefix for every target URL; GetUserAgreements, for example, becomes
        /// "Agreement/GetUserAgreements".
        /// </summary>
        private readonly string serviceCodename = "Agreement";

        public AgreementApiService(IHttpClientService httpClientService, AppSettings appSettings, ITokenManager tokenManager)
            :base(httpClientService, appSettings)
        {
            this.tokenManager = tokenManager;
        }

        /// <summary>
        /// Sends the args as given, with no user token added.
        /// </summary>
        public async Task<ApiResponseWrapper<GetAgreementsResponse>> GetAgreementsAsync(GetAgreementsArgs args)
        {
            var result = await httpClientService.DoGetAsync<GetAgreementsArgs, GetAgreementsResponse>(new ApiRequestData<GetAgreementsArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = serviceCodename + "/GetAgreements"
            });

            return result;
        }
        
        public async Task<ApiResponseWrapper<GetUserAgreementsResponse>> GetUserAgreementsAsync(GetUserAgreementsArgs args)
        {
            // The token is read at call time, so a token renewed between calls is picked up by the
            // next request.
            args.UserToken = tokenManager.Token;
            var result = await httpClientService.DoGetAsync<GetUserAgreementsArgs, GetUserAgreementsResponse>(new ApiRequestData<GetUserAgreementsArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = serviceCodename + "/GetUserAgreements"
            });

            return result;
        }

        public async Task<ApiResponseWrapper<SetUserAgreementResponse>> SetUserAgreementAsync(SetUserAgreementArgs args)
        {
            args.UserToken = tokenManager.Token;
            // The two write operations use POST, and the two reads use GET.
            var result = await httpClientService.DoPostAsync<SetUserAgreementArgs, SetUserAgreementResponse>(new ApiRequestData<SetUserAgreementArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = serviceCodename + "/SetUserAgreement"
            });

            return result;
        }

        public async Task<ApiResponseWrapper<SetUserAgreementsResponse>> SetUserAgreementsAsync(SetUserAgreementsArgs args)
        {
            args.UserToken = tokenManager.Token;
            var result = await httpClientService.DoPostAsync<SetUserAgreementsArgs, SetUserAgreementsResponse>(new ApiRequestData<SetUserAgreementsArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = serviceCodename + "/SetUserAgreements"
            });

            return result;
        }
    }
}
