using System.Net.Http;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Services.Implementations.HttpRequestService (018).
    public class HttpRequestService : IHttpRequestService
    {
        private readonly ILocalizationService localizationService;

        public HttpRequestService(ILocalizationService localizationService)
        {
            this.localizationService = localizationService;
        }

        public virtual async Task<HttpRequestMessage> PrepareRequestMessageAsync(HttpRequestMessage request)
        {
            request.Headers.Add("X-Api-Date-Format", "iso");
            // language implementation by language code
            request.Headers.Add("X-Api-Resource-Language-Context", localizationService.GetApplicationLanguage().ToLower());
            return await Task.FromResult(request);
        }
    }
}
