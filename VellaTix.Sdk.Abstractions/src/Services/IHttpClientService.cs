/*
 * Sends typed HTTP requests against a settable base URL and timeout, returning ServiceResponse
 * subtypes inside ApiResponseWrapper.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IHttpClientService
    {
        Task<ApiResponseWrapper<TOut>> DoGetAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData) where TOut : ServiceResponse;
        Task<ApiResponseWrapper<TOut>> DoPostAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData) where TOut : ServiceResponse;
        /// <summary>
        /// This variant sends a prebuilt HttpRequestMessage together with non-generic request data.
        /// </summary>
        Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, ApiRequestData requestData) where TOut : ServiceResponse;

        void SetApiBaseUrl(string apiBaseUrl);
        void SetTimeout(TimeSpan timeout);

        string ApiBaseUrl { get; }
    }
}
