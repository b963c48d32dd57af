/*
 * Sends HTTP requests to a settable base URL with a settable per-request timeout, returning
 * ApiResponseWrapper results typed to a ServiceResponse subtype. The typed GET and POST helpers
 * take ApiRequestData, while the lower-level send methods take a prepared HttpRequestMessage.
 */
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IHttpClientService
    {
        string ApiBaseUrl { get; }
        void SetApiBaseUrl(string apiBaseUrl);

        /// <summary>
        /// Is timeout (per request)? Default value = 10 seconds
        /// </summary>
        void SetTimeout(TimeSpan timeout);

        Task<ApiResponseWrapper<TOut>> DoGetAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData) where TOut : ServiceResponse;

        Task<ApiResponseWrapper<TOut>> DoPostAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData) where TOut : ServiceResponse;

        /// <summary>
        /// Each raw send takes a request id and an allowRepeat flag; the cancellation token is
        /// optional and nullable.
        /// </summary>
        Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, Guid requestId, bool allowRepeat, CancellationToken? cancellationToken = null) where TOut : ServiceResponse;

        /// <summary>
        /// This overload also accepts JsonSerializerSettings.
        /// </summary>
        Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, Guid requestId, bool allowRepeat, JsonSerializerSettings jsonSerializerSettings, CancellationToken? cancellationToken = null) where TOut : ServiceResponse;
    }
}
