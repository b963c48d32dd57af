/*
 * Calls the "PromoCodes" endpoints. Before sending, it fills each args object with the device
 * platform codename and with the token held by tokenManager at call time. Redeeming a free code
 * goes out as a POST, while fetching code details is a GET whose query names are remapped.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Services
{
    public class PromoCodesApiService : DordenorApiService, IPromoCodesApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;

        readonly string serviceCodename = "PromoCodes";

        public PromoCodesApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, 
            ILifetimeScope scope) : base (appSettings, scope)
        {
            this.tokenManager = tokenManager;
            this.devicePlatform = devicePlatform;
        }

        public Task<ApiResponseWrapper<UseFreeCodeResult>> UseFreePromoCodeAsync(UseFreeCodeArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // The token is read on each call, so a token changed after construction is still used.
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<UseFreeCodeArgs, UseFreeCodeResult>(new ApiRequestData<UseFreeCodeArgs>($"{serviceCodename}/UseFreeCode", args));
        }

        public Task<ApiResponseWrapper<GetPromoCodeDetailsResponse>> GetPromoCodeDetailsAsync(GetPromoCodeDetailsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // The details args carry the token in UserToken rather than in Token.
            args.UserToken = tokenManager.Token;

            // PropertiesMap renames the properties in the request, so PromoCode is sent as code
            // and UserToken as token.
            return httpClientService.DoGetAsync<GetPromoCodeDetailsArgs, GetPromoCodeDetailsResponse>(new ApiRequestData<GetPromoCodeDetailsArgs>($"{serviceCodename}/GetPromoCodeDetails", args)
            {
                PropertiesMap = new Dictionary<string, string> {{ "PromoCode", "code" }, { "UserToken", "token" }}
            });
        }
    }

}
