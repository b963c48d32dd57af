using System;
using System.Net;
using System.Net.Http;
using Autofac;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The shared HttpClient of the services that call plain URLs (e.g. the IP check): built once,
    /// over the platform's HttpClientHandler when one is registered (as HttpClientService does).
    /// </summary>
    public class HttpClientProvider : IHttpClientProvider
    {
        private readonly Lazy<HttpClient> httpClient;

        public HttpClientProvider(ILifetimeScope scope)
        {
            var handler = scope.ResolveOptional<HttpClientHandler>();
            httpClient = new Lazy<HttpClient>(() =>
            {
                var clientHandler = handler ?? new HttpClientHandler();
                clientHandler.AutomaticDecompression = DecompressionMethods.GZip;
                return new HttpClient(clientHandler, handler == null);
            });
        }

        public HttpClient GetHttpClient()
        {
            return httpClient.Value;
        }
    }
}
