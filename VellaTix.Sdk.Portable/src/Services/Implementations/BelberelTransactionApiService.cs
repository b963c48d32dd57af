/*
 * Wraps the transaction endpoints: product and rights lookups, payment cancellation, external
 * purchase, transaction verification and status polling. Each method writes the token manager's
 * current token into the caller's args, under whatever that type calls the field (TokenValue,
 * Token or UserToken). It adds the device platform codename to every request except
 * CancelPaymentOrder and passes the request under the BelberelTransaction prefix to the inherited
 * httpClientService. Some requests add extras: a property-name map, an API version, a custom list
 * serializer or a cancellation token.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BelberelTransactionApiService : DordenorApiService, IBelberelTransactionApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Prefix joined to each action, giving routes such as BelberelTransaction/GetUserProducts.
        /// </summary>
        private readonly string serviceCodename = "BelberelTransaction";

        public BelberelTransactionApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetUserProductsResult>> GetUserProductsAsync(GetUserProductsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;

            // PropertiesMap ties the TokenValue property to the name token, so this request
            // carries the field as token rather than under its C# property name.
            return httpClientService.DoGetAsync<GetUserProductsArgs, GetUserProductsResult>(new ApiRequestData<GetUserProductsArgs>(serviceCodename + "/GetUserProducts", args)
            {
                PropertiesMap = new Dictionary<string, string>()
                {
                    [nameof(GetUserProductsArgs.TokenValue)] = "token"
                }
            });
        }

        public Task<ApiResponseWrapper<GetUserRightsResponse>> GetUserRightsAsync(GetUserRightsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoGetAsync<GetUserRightsArgs, GetUserRightsResponse>(new ApiRequestData<GetUserRightsArgs>(serviceCodename + "/GetUserRights", args));
        }

        public Task<ApiResponseWrapper<GetProductsV2Result>> GetProductsAsync(GetProductsV2Args args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoGetAsync<GetProductsV2Args, GetProductsV2Result>(new ApiRequestData<GetProductsV2Args>(serviceCodename + "/GetProducts", args)
            {
                ApiVersion = "v2",
                SerializerFuncs = new Dictionary<System.Type, System.Func<string, object, string>>
                {
                    { typeof(IList<string>), (propertyName, value) =>
                        {
                            var result = string.Empty;

                            // For a string list [a, b] on a property P, the fragment is P=a,b. A
                            // null value fails the pattern test and gives an empty string.
                            if (value is IList<string> ll)
                            {
                                result = $"{propertyName}={string.Join(",", ll)}";
                            }

                            return result;
                        }
                    }
                }
            });
        }

        public Task<ApiResponseWrapper<CancelPaymentOrderResponse>> CancelPaymentOrderAsync(CancelPaymentOrderArgs args)
        {
            // Only the token is set here; no platform codename is added to this request.
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<CancelPaymentOrderArgs, CancelPaymentOrderResponse>(new ApiRequestData<CancelPaymentOrderArgs>(serviceCodename + "/CancelPaymentOrder", args));
        }

        public Task<ApiResponseWrapper<CheckContentRightsResponse>> CheckContentRightsAsync(CheckContentRightsArgs args)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;

            return httpClientService.DoGetAsync<CheckContentRightsArgs, CheckContentRightsResponse>(new ApiRequestData<CheckContentRightsArgs>(serviceCodename + "/CheckContentRights", args));
        }

        public Task<ApiResponseWrapper<BuyExternalResult>> BuyExternalAsync(BuyExternalArgs args)
        {
            args.TokenValue = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;

            // Uses the same TokenValue-to-token mapping as GetUserProductsAsync, applied here to a
            // POST.
            return httpClientService.DoPostAsync<BuyExternalArgs, BuyExternalResult>(new ApiRequestData<BuyExternalArgs>(serviceCodename + "/BuyExternal", args) 
            { 
                PropertiesMap = new Dictionary<string, string>()
                {
                    [nameof(BuyExternalArgs.TokenValue)] = "token"
                }
            });
        }

        public Task<ApiResponseWrapper<VerifyTransactionResponse>> VerifyTransactionAsync(VerifyTransactionArgs args)
        {
            // This args type holds the token in UserToken.
            args.UserToken = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;

            return httpClientService.DoPostAsync<VerifyTransactionArgs, VerifyTransactionResponse>(new ApiRequestData<VerifyTransactionArgs>(serviceCodename + "/VerifyTransaction", args));
        }

        public Task<ApiResponseWrapper<CheckTransactionStatusResponse>> CheckTransactionStatusAsync(CheckTransactionStatusArgs args, CancellationToken cancellationToken)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;

            // The caller's cancellation token is carried on the request data, so a status poll can
            // be abandoned. No other call in this service takes one.
            return httpClientService.DoGetAsync<CheckTransactionStatusArgs, CheckTransactionStatusResponse>(new ApiRequestData<CheckTransactionStatusArgs>(serviceCodename + "/CheckTransactionStatus", args) { CancellationToken = cancellationToken });
        }
    }
}
