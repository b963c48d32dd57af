/*
 * Sends agreement requests through the base class's HTTP client service, with routes formed as the
 * "Agreement" codename followed by the operation name. Reads use GET to fetch all agreements or
 * the user's agreements, and writes use POST to set one or several user agreements. The three user
 * calls stamp the current token from ITokenManager into the args before sending, which overwrites
 * any value the caller set. GetAgreementsAsync sends its args unchanged.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AgreementApiService : DordenorApiService, IAgreementApiService
    {
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// The prefix of every route, for example "Agreement/GetAgreements".
        /// </summary>
        private readonly string serviceCodename = "Agreement";

        public AgreementApiService(
            AppSettings appSettings,
            ITokenManager tokenManager,
            ILifetimeScope scope) : base(appSettings, scope)
        {
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetAgreementsResponse>> GetAgreementsAsync(GetAgreementsArgs args)
        {
            return this.httpClientService.DoGetAsync<GetAgreementsArgs, GetAgreementsResponse>(
                new ApiRequestData<GetAgreementsArgs>($"{serviceCodename}/GetAgreements", args));
        }

        public Task<ApiResponseWrapper<GetUserAgreementsResponse>> GetUserAgreementsAsync(GetUserAgreementsArgs args)
        {
            // The token is read at each call, so the latest value is sent; the caller's args
            // object is changed in place.
            args.UserToken = this.tokenManager.Token;
            return this.httpClientService.DoGetAsync<GetUserAgreementsArgs, GetUserAgreementsResponse>(
                new ApiRequestData<GetUserAgreementsArgs>($"{serviceCodename}/GetUserAgreements", args));
        }

        public Task<ApiResponseWrapper<SetUserAgreementResponse>> SetUserAgreementAsync(SetUserAgreementArgs args)
        {
            args.UserToken = this.tokenManager.Token;
            // The POST sends the args object, including the stamped token, to
            // "Agreement/SetUserAgreement".
            return this.httpClientService.DoPostAsync<SetUserAgreementArgs, SetUserAgreementResponse>(
                new ApiRequestData<SetUserAgreementArgs>($"{serviceCodename}/SetUserAgreement", args));
        }

        public Task<ApiResponseWrapper<SetUserAgreementsResponse>> SetUserAgreementsAsync(SetUserAgreementsArgs args)
        {
            args.UserToken = this.tokenManager.Token;
            // This batch variant works like SetUserAgreementAsync but posts to
            // "Agreement/SetUserAgreements".
            return this.httpClientService.DoPostAsync<SetUserAgreementsArgs, SetUserAgreementsResponse>(
                new ApiRequestData<SetUserAgreementsArgs>($"{serviceCodename}/SetUserAgreements", args));
        }
    }
}
