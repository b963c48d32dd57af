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
                httpClientService.SetApiBaseUrl(match.Groups[1].Value);
            }
        }

        public TimeSpan CapTimeout
        {
            set
            {
                httpClientService.SetTimeout (value);
            }
        }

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
