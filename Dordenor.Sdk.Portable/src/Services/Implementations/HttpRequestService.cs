/*
 * Adds two headers to every API request before HttpClientService sends it: an ISO date-format flag
 * and the application language in lower case. The same message object is modified and returned.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Dordenor.Sdk.Abstractions.Services;

using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class HttpRequestService : IHttpRequestService
    {
        private readonly ILocalizationService localizationService;

        public HttpRequestService(
            ILocalizationService localizationService
            )
        {
            this.localizationService = localizationService;
        }

        /// <summary>
        /// Virtual, so an override replaces both headers unless it calls the base method.
        /// </summary>
        public virtual async Task<HttpRequestMessage> PrepareRequestMessageAsync(HttpRequestMessage request)
        {
            request.Headers.Add("X-Api-Date-Format", "iso");
            // language implementation by language code
            request.Headers.Add("X-Api-Resource-Language-Context", localizationService.GetApplicationLanguage().ToLower());
            // Completes synchronously; Task.FromResult only satisfies the async signature.
            return await Task.FromResult(request);
        }
    }
}
