/*
 * Hands out an HttpClient for making requests.
 */
using System.Net.Http;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IHttpClientProvider
    {
        HttpClient GetHttpClient();
    }
}
