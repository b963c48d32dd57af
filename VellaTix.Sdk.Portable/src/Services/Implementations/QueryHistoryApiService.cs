/*
 * Client for the "QueryHistory" endpoints, which clear or page through the user's history. Both
 * methods stamp the caller's args in place with the platform codename and current token before
 * sending. Reading history also raises the paging values to at least 1 before the GET is made.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class QueryHistoryApiService : DordenorApiService, IQueryHistoryApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        private readonly string serviceCodename = "QueryHistory";


        public QueryHistoryApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<ClearHistoryResponse>> ClearUserHistoryAsync(ClearUserHistoryArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            // Clearing is sent as a POST, while reading history uses a GET.
            return httpClientService.DoPostAsync<ClearUserHistoryArgs, ClearHistoryResponse>(
                new ApiRequestData<ClearUserHistoryArgs>($@"{serviceCodename}/ClearUserHistory", args));
        }

        public Task<ApiResponseWrapper<GetUserHistoryResponse>> GetUserHistoryAsync(GetUserHistoryArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;
            // Both paging values have a floor of 1, so Limit 0 becomes 1 and Page -3 becomes 1,
            // while Page 4 is unchanged; there is no upper bound.
            args.Limit = Math.Max(1, args.Limit);
            args.Page = Math.Max(1, args.Page);


            return httpClientService.DoGetAsync<GetUserHistoryArgs, GetUserHistoryResponse>(
                new ApiRequestData<GetUserHistoryArgs>($@"{serviceCodename}/GetUserHistory", args));
        }
    }
}
