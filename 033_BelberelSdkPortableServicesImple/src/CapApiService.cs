using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Belberel.Sdk.Abstractions.Services;
using Dordenor.ContentAccessProvider.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class CapApiService : ICapApiService
    {
        private readonly IHttpClientService httpClientService;

        private string capTargetUrl = string.Empty;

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
                httpClientService.SetApiBaseUrl(match.Groups[1].Value, match.Groups[2].Value);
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
                TargetUrl = capTargetUrl
            };

            return await httpClientService.DoPostAsync<PingArgs, PingResponse>(requestData);
        }
    }
}
