/*
 * Takes an outgoing HttpRequestMessage asynchronously and returns the message to send.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Services
{
    public interface IHttpRequestService
    {
        Task<HttpRequestMessage> PrepareRequestMessageAsync(HttpRequestMessage request);
    }
}
