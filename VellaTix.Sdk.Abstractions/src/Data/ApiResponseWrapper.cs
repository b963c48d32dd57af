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

        /// <summary>
        /// The same call as the Dordenor HTTP layer (HttpClientService and ResponseHandler) wraps
        /// it: the members have the same names and the status codes the same numbers.
        /// </summary>
        public static explicit operator ApiResponseWrapper<TResult>(Dordenor.Sdk.Abstractions.Data.ApiResponseWrapper<TResult> response)
            => SameNamedMembers.CopyTo(response, new ApiResponseWrapper<TResult>());

        public static explicit operator Dordenor.Sdk.Abstractions.Data.ApiResponseWrapper<TResult>(ApiResponseWrapper<TResult> response)
            => SameNamedMembers.CopyTo(response, new Dordenor.Sdk.Abstractions.Data.ApiResponseWrapper<TResult>());
    }

    /// <summary>
    /// Copies the settable properties of one object to the same-named ones of another: an enum by its
    /// number, any other value when the target property can hold it.
    /// </summary>
    internal static class SameNamedMembers
    {
        public static T CopyTo<T>(object source, T target) where T : class
        {
            if (source == null)
            {
                return null;
            }

            foreach (var property in typeof(T).GetProperties())
            {
                var value = source.GetType().GetProperty(property.Name)?.GetValue(source);
                if (property.CanWrite && value != null && property.PropertyType.IsEnum)
                {
                    property.SetValue(target, System.Enum.ToObject(property.PropertyType, value));
                }
                else if (property.CanWrite && property.PropertyType.IsInstanceOfType(value))
                {
                    property.SetValue(target, value);
                }
            }

            return target;
        }
    }
}
