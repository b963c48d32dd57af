/*
 * Sends ping requests to the CAP endpoint through the shared HTTP client service. Setting
 * CapBaseUrl splits the URL into a host base, a version and a target path, and setting CapTimeout
 * forwards changed timeouts to the client. Both must be set before PingAsync, which sends the
 * stored version and path with each request.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class CapApiService : ICapApiService
    {
        private readonly IHttpClientService httpClientService;

        private string capTargetUrl = string.Empty;

        private string capApiVersion = string.Empty;

        public CapApiService(IHttpClientService httpClientService)
        {
            this.httpClientService = httpClientService;
        }

        public string CapBaseUrl
        {
            set
            {
                var regex = @"(.+\/)(v\d+\/)(.+)";
                var match = Regex.Match(value, regex);

                this.capTargetUrl = match.Groups[3].Value;
                this.capApiVersion = match.Groups[2].Value;
                // An HTTP client takes its address and timeout only before its first request, so the
                // next play's session (same player scope, same CAP host) keeps the ones set.
                if (httpClientService.ApiBaseUrl != match.Groups[1].Value)
                {
                    httpClientService.SetApiBaseUrl(match.Groups[1].Value);
                }
            }
        }

        public TimeSpan CapTimeout
        {
            set
            {
                // capTimeout starts as null, so the first assignment always reaches the HTTP
                // client; later assignments reach it only when the value changes.
                if (capTimeout != value)
                {
                    httpClientService.SetTimeout (value);
                }
                capTimeout = value;
            }
        }

        private TimeSpan? capTimeout;

        public async Task<ApiResponseWrapper<PingResponse>> PingAsync(PingArgs args)
        {
            var requestData = new ApiRequestData<PingArgs>
            {
                ApiRequestArgs = args,
                ApiVersion = capApiVersion,
                TargetUrl = capTargetUrl
            };

            return await httpClientService.DoPostAsync<PingArgs, PingResponse>(requestData);
        }
    }
}
