/*
 * Translates Android networking exceptions into request status codes before passing them to the
 * shared unknown-error handling. Some native exceptions whose messages match known cancellation
 * texts mark the response and are rethrown as OperationCanceledException. Host-not-found, socket
 * and socket-timeout errors get specific codes. Anything else gets a generic code and a localized
 * message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using Java.IO;
using Java.Net;
using Javax.Net.Ssl;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
	public class DroidUnknownErrorManager : UnknownErrorManager
	{
		// Keys for NATIVE exception identification
		private const string SocketClosedKey = "Socket closed";
		private const string CanceledKey = "Canceled";
		private const string AbortKey = "Software caused connection abort";

		/// <summary>
		/// Lookup is by exact runtime type, so subclasses of these exceptions are not found here.
		/// </summary>
		private readonly Dictionary<Type, string> cancellableNativeExceptions = new Dictionary<Type, string>
		{
			{ typeof(SocketException), SocketClosedKey },
			{ typeof(IOException), CanceledKey },
			{ typeof(SSLException), AbortKey }
		};

		public DroidUnknownErrorManager(ISentryClient sentryClient, IStringsService stringsService) : base(sentryClient, stringsService)
		{
		}

		public override Task HandleAsync<TOut>(Exception ex, ApiResponseWrapper<TOut> response)
		{
			var exceptionType = ex.GetType();

			// The check is key.Contains(message), so the message must appear within the key text,
			// ignoring case. For an IOException, "canceled" matches, but a longer message would
			// not.
			if (cancellableNativeExceptions.TryGetValue(exceptionType, out var key) && !string.IsNullOrEmpty(ex.Message) && key.Contains(ex.Message, StringComparison.OrdinalIgnoreCase))
			{
				response.StatusCode = RequestStatusCode.Blank_803;
				response.StatusErrorMessage = stringsService.Format("sdk.operationCancelledException");

				// Throws instead of returning a task, so the base HandleAsync(ex) is skipped for
				// cancellations.
				throw new OperationCanceledException("Operation cancelled from native code", ex);
			}

			// Default error message
			response.StatusErrorMessage = null;

			// All native exceptions (we can catch any here, since the package was built for the concrete platform)
			if (exceptionType == typeof(UnknownHostException))
			{
				// Types are compared exactly. A SocketException whose message did not match the
				// cancellation key ends up in the socket branch below.
				response.StatusCode = RequestStatusCode.NetHostNotFound_850;
			}
			else if (exceptionType == typeof(SocketException))
			{
				response.StatusCode = RequestStatusCode.NetSocketException_851;
			}
			else if (exceptionType == typeof(SocketTimeoutException))
			{
				response.StatusCode = RequestStatusCode.NetSocketTimeout_852;
			}
			// Default unhandled exception
			else
			{
				// Only this fallback sets an error message; the specific network codes leave it
				// null.
				response.StatusCode = RequestStatusCode.RequestException_999;
				response.StatusErrorMessage = stringsService.Format("sdk.unhandledException", new { Code = (int)RequestStatusCode.RequestException_999 });
			}

			// Hands the exception to the base overload after the response's code and message have
			// been set.
			return HandleAsync(ex);
		}
	}
}
