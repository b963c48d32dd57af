/*
 * An HTTP handler that puts its own TLS socket factory on every HTTPS connection before the base
 * class sets up the request.
 */
using System.Net.Http;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using Javax.Net.Ssl;

using Xamarin.Android.Net;

using System.Threading.Tasks;
using Java.Net;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidCustomClientHandler : AndroidClientHandler
    {
        /// <summary>
        /// One factory instance is shared by all requests made through this handler; plain HTTP
        /// connections never use it.
        /// </summary>
        CustomTlsSSLSocketFactory customTlsSSLSocketFactory = new CustomTlsSSLSocketFactory();

        protected override Task SetupRequest(HttpRequestMessage request, HttpURLConnection conn)
        {
            if (conn is HttpsURLConnection)
                (conn as HttpsURLConnection).SSLSocketFactory = this.customTlsSSLSocketFactory;

            return base.SetupRequest(request, conn);
        }
    }
}
