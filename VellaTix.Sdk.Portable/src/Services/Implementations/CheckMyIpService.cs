/*
 * Looks up the caller's public IP address by sending a GET for the relative path "checkmyip"
 * against a configurable base address and parsing the JSON reply into a CheckMyIpResult. The base
 * address comes from SetApiBaseUrl, or from a setting read by IsInitializedCorrectly when no
 * well-formed address exists yet. GetMyIpAsync needs that address and an internet connection, and
 * returns null instead of throwing on any failure. Disposing the service disposes the HttpClient
 * obtained from the provider.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class CheckMyIpService : ICheckMyIpService, IDisposable
    {
        private const string serviceName = "checkmyip";

        private readonly HttpClient httpClient;
        private readonly IConnectionStateManager connectionStateManager;
        private readonly IRepeatActionService repeatActionService;
        private readonly ISettingsManager settingsManager;

        private bool isDisposed;

        public CheckMyIpService(
            IConnectionStateManager connectionStateManager,
            IRepeatActionService repeatActionService,
            ISettingsManager settingsManager,
            IHttpClientProvider httpClientProvider)
        {
            this.connectionStateManager = connectionStateManager;
            this.repeatActionService = repeatActionService;
            this.settingsManager = settingsManager;

            httpClient = httpClientProvider.GetHttpClient();
        }

        public bool IsInitializedCorrectly
        {
            get
            {
                // The setting is read only when the address is missing or malformed, so a valid
                // address set earlier is kept; this getter therefore also configures the client.
                if (!(httpClient.BaseAddress?.IsWellFormedOriginalString() ?? false))
                {
                    var url = settingsManager.GetSetting<string>("Belberel.IpRestriction.Common.Config.IpCheckHostUrl");
                    SetApiBaseUrl(url);
                }

                return httpClient.BaseAddress?.IsWellFormedOriginalString() ?? false;
            }
        }

        public async Task<CheckMyIpResult> GetMyIpAsync()
        {
            // Without a base address no request is attempted, so callers should check
            // IsInitializedCorrectly first.
            if (httpClient.BaseAddress == null || !connectionStateManager.IsConnectedToInternet)
            {
                return null;
            }

            try
            {
                // The lambda starts a new GetAsync on every invocation, and 500 ms and 3 are
                // passed to the repeat service.
                var httpRequestResult = await repeatActionService
                    .RepeatHttpRequestAsync(() => httpClient.GetAsync(serviceName), TimeSpan.FromMilliseconds(500), 3)
                    .ConfigureAwait(false);

                if (!httpRequestResult.IsSuccessStatusCode)
                {
                    return null;
                }

                var jsonString = await httpRequestResult.Content.ReadAsStringAsync().ConfigureAwait(false);

                return JsonConvert.DeserializeObject<CheckMyIpResult>(jsonString);
            }
            catch (Exception)
            {
                // Network and JSON errors alike end here as null, indistinguishable from a
                // non-success status.
                return null;
            }
        }

        public void SetApiBaseUrl(string apiBaseUrl)
        {
            if (string.IsNullOrWhiteSpace(apiBaseUrl))
            {
                return;
            }

            if (!apiBaseUrl.EndsWith("/"))
            {
                apiBaseUrl += "/";
            }

            // Relative or unparsable strings are ignored, leaving the previous address unchanged.
            if (Uri.TryCreate(apiBaseUrl, UriKind.Absolute, out var uri))
            {
                httpClient.BaseAddress = uri;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;

            if (disposing)
            {
                httpClient.Dispose();
            }
        }
    }
}
