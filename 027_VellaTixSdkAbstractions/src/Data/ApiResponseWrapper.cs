using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Both sides of one API call: the request sent, the SDK-level status and the deserialized
    /// response (a ServiceResponse, whose Result tells success from an error code).
    /// </summary>
    public class ApiResponseWrapper<TResult> where TResult : ServiceResponse
    {
        public HttpRequestMessage InputRequestMessage { get; set; }

        public string RequestStringContent { get; set; }

        public HttpResponseHeaders ResponseHeaders { get; set; }

        public bool AllowRepeat { get; set; }

        /// <summary>SDK-level status, see <see cref="RequestStatusCode"/>.</summary>
        public RequestStatusCode StatusCode { get; set; }

        public HttpStatusCode HttpStatusCode { get; set; }

        public string StatusErrorMessage { get; set; }

        public TResult ApiResponse { get; set; }

        public JsonSerializerSettings JsonSerializerSettings { get; set; }

        public bool WasRequestAuthenticated { get; set; }
    }
}
