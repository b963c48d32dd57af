using System.Threading.Tasks;
using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// This part's *ApiService classes build on DordenorApiService, whose client is held under the
    /// Dordenor IHttpClientService; their VellaTix requests go through the same client's VellaTix interface.
    /// </summary>
    public static class HttpClientServiceExtensions
    {
        public static Task<ApiResponseWrapper<TOut>> DoGetAsync<TArgs, TOut>(this Dordenor.Sdk.Abstractions.Services.IHttpClientService httpClientService, ApiRequestData<TArgs> requestData)
            where TOut : ServiceResponse
        {
            return ((IHttpClientService)httpClientService).DoGetAsync<TArgs, TOut>(requestData);
        }

        public static Task<ApiResponseWrapper<TOut>> DoPostAsync<TArgs, TOut>(this Dordenor.Sdk.Abstractions.Services.IHttpClientService httpClientService, ApiRequestData<TArgs> requestData)
            where TOut : ServiceResponse
        {
            return ((IHttpClientService)httpClientService).DoPostAsync<TArgs, TOut>(requestData);
        }
    }
}
