using System.Net.Http;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Services.IHttpRequestService (018).
    public interface IHttpRequestService
    {
        /// <summary>
        /// Send the returned message; preparing may return a different instance from the one passed
        /// in.
        /// </summary>
        Task<HttpRequestMessage> PrepareRequestMessageAsync(HttpRequestMessage request);
    }
}
