using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Abstractions.Data
{
	/// <summary>
	/// Holds both sides of one call; TResult must derive from ServiceResponse.
	/// </summary>
	public class ApiResponseWrapper<TResult> where TResult : ServiceResponse
	{
		/// <summary>
		/// Http message sent on the api host
		/// </summary>
		public HttpRequestMessage InputRequestMessage { get; set; }

		/// <summary>
		/// Stringified http message content
		/// </summary>
		public string RequestStringContent { get; set; }

		public HttpResponseHeaders ResponseHeaders { get; set; }

		public bool AllowRepeat { get; set; }

		/// <summary>
		/// Custom status code defined here, inside sdk, see <see cref="RequestStatusCode"/>
		/// </summary>
		public RequestStatusCode StatusCode { get; set; }

		/// <summary>
		/// Raw HTTP status, kept separate from the SDK-level StatusCode above.
		/// </summary>
		public HttpStatusCode HttpStatusCode { get; set; }

		/// <summary>
		/// Detailed error message connected to operation execution
		/// </summary>
		public string StatusErrorMessage { get; set; }

		/// <summary>
		/// Response data deserialized to object
		/// </summary>
		public TResult ApiResponse { get; set; }

		/// <summary>
		/// Settings used for request arguments serialization
		/// </summary>
        public JsonSerializerSettings JsonSerializerSettings { get; set; }

		/// <summary>
		/// Records whether authentication was applied to the request.
		/// </summary>
		public bool WasRequestAuthenticated { get; set; }
	}
}
