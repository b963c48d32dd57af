/*
 * Client for the "Quota" endpoints. Both methods stamp the caller's args in place with the
 * platform codename and current token, then send the args to "Quota/GetQuota" or "Quota/SetQuota".
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class QuotaApiService : DordenorApiService, IQuotaApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Forms the first path segment, for example "Quota/GetQuota".
        /// </summary>
        private readonly string serviceCodename = "Quota";

        public QuotaApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetQuotaResponse>> GetQuotaAsync(GetQuotaArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoGetAsync<GetQuotaArgs, GetQuotaResponse>(
                new ApiRequestData<GetQuotaArgs>($@"{serviceCodename}/GetQuota", args));
        }

        public Task<ApiResponseWrapper<SetQuotaResponse>> SetQuotaAsync(SetQuotaArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            // SetQuotaAsync is sent with DoGetAsync, the same call GetQuotaAsync uses.
            return httpClientService.DoGetAsync<SetQuotaArgs, SetQuotaResponse>(
                new ApiRequestData<SetQuotaArgs>($@"{serviceCodename}/SetQuota", args));
        }
    }
}
