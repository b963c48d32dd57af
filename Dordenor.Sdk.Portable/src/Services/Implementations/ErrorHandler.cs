/*
 * Turns an error code, a backend code or a native code into a copy of its ErrorDefinition from
 * IErrorsManager, fills in extra data, error type and log id, and passes it to the
 * IModuleErrorHandler registered for the code's enum type. Codes that resolve to UnknownError take
 * a separate path: the exception is sent to Sentry at fatal level, then an alert shows the numeric
 * code and, for backend errors, the log id. The short overloads only forward null additional data.
 */
using Autofac.Features.Indexed;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class ErrorHandler : IErrorHandler
	{
		private readonly IErrorsManager errorsManager;
		private readonly IIndex<Type, IModuleErrorHandler> eventHandlers;
		private readonly IAlertService alertService;
		private readonly IStringsService stringsService;

		public ErrorHandler(IErrorsManager errorsManager, IIndex<Type, IModuleErrorHandler> eventHandlers, IAlertService alertService, IStringsService stringsService)
		{
			this.errorsManager = errorsManager;
			this.eventHandlers = eventHandlers;
			this.alertService = alertService;
			this.stringsService = stringsService;
		}

		public Task HandleAsync(Enum code, object exception, ErrorType errorType = ErrorType.Default)
		{
			return HandleAsync(code, exception, null, errorType);
		}

		public Task HandleAsync(Enum code, object exception, object additionalData, ErrorType errorType = ErrorType.Default)
		{
			// ErrorsManager hands out a clone, so setting AdditionalData and ErrorType here does
			// not change the registered definition.
			var errorDescription = errorsManager.GetErrorDefinition(code);
			if (additionalData != null)
			{
				errorDescription.AdditionalData = additionalData;
			}

			// Default means keep the error type stored in the definition.
			if (errorType != ErrorType.Default)
			{
				errorDescription.ErrorType = errorType;
			}

			if (errorDescription.Code.Equals(DordenorSdkErrorCode.UnknownError))
			{
				// The caller's code is passed, not the definition's, so an unregistered code with
				// value 42 shows "42" in the alert.
				return HandleUnknownErrorAsync(code, exception);
			}

			return HandleAsync(errorDescription, exception);
		}

		protected virtual async Task HandleAsync(ErrorDefinition errorDescription, object exception)
		{
			// Handlers are keyed by enum type, so one handler serves every code of a module's
			// enum; with no handler registered the error is dropped.
			if (eventHandlers.TryGetValue(errorDescription.Code.GetType(), out var handler))
			{
				await (handler?.HandleAsync(errorDescription, exception));
			}
		}

		public Task HandleBackendErrorAsync(string backendCode, object exception, string logId)
		{
			return HandleBackendErrorAsync(backendCode, exception, logId, null);
		}

		public Task HandleBackendErrorAsync(string backendCode, object exception, string logId, object additionalData)
		{
			var errorDescription = errorsManager.GetErrorDefinition(ed => ed.BackendCode == backendCode);
			errorDescription.LogId = logId;
			errorDescription.ErrorType = ErrorType.Backend;
			if (additionalData != null)
			{
				errorDescription.AdditionalData = additionalData;
			}

			if (errorDescription.Code.Equals(DordenorSdkErrorCode.UnknownError))
			{
				// Here the code is UnknownError's own number, and the unmatched backend code
				// travels only to Sentry as the original code.
				return HandleUnknownErrorAsync(errorDescription.Code, backendCode, exception, logId);
			}

			return HandleAsync(errorDescription, exception);
		}

		public Task HandleNativeErrorAsync(string nativeCode, object exception)
		{
			return HandleNativeErrorAsync(nativeCode, exception, null);
		}

		public Task HandleNativeErrorAsync(string nativeCode, object exception, object additionalData)
		{
			// A native code matches if it equals either the Android or the iOS code.
			var errorDescription = errorsManager.GetErrorDefinition(ed => ed.AndroidNativeCode == nativeCode || ed.IosNativeCode == nativeCode);
			errorDescription.ErrorType = ErrorType.Native;
			if (additionalData != null)
			{
				errorDescription.AdditionalData = additionalData;
			}

			if (errorDescription.Code.Equals(DordenorSdkErrorCode.UnknownError))
			{
				return HandleUnknownErrorAsync(errorDescription.Code, nativeCode, exception);
			}

			return HandleAsync(errorDescription, exception);
		}

		protected virtual async Task HandleUnknownErrorAsync(string errorCode, string originalCode, object exception, string logId = null)
		{
			// Sentry logging is awaited first, so the alert appears only after the send completes.
			await LogToSentryAsync(errorCode, originalCode, exception, logId);

			string message;
			if (string.IsNullOrEmpty(logId))
			{
				message = stringsService.Format("sdk.unhandledException", new { Code = errorCode });
			}
			else
			{
				message = stringsService.Format("sdk.unhandledExceptionWithLogId", new { Code = errorCode, LogId = logId });
			}

			await alertService.DisplayAlertAsync(string.Empty, message, stringsService.Format("sdk.ok"));
		}

		protected virtual Task HandleUnknownErrorAsync(string errorCode, object exception, string logId = null)
		{
			return HandleUnknownErrorAsync(errorCode, null, exception, logId);
		}

		protected virtual Task HandleUnknownErrorAsync(Enum errorCode, string originalCode, object exception, string logId = null)
		{
			// Convert.ToInt32 throws for enum values outside the Int32 range.
			return HandleUnknownErrorAsync(Convert.ToInt32(errorCode).ToString(), originalCode, exception, logId);
		}

		protected virtual Task HandleUnknownErrorAsync(Enum errorCode, object exception, string logId = null)
		{
			return HandleUnknownErrorAsync(Convert.ToInt32(errorCode).ToString(), null, exception, logId);
		}

		/// <summary>
		/// Log exception to Sentry website.
		/// </summary>
		private async Task LogToSentryAsync(string errorCode, string originalCode, object exception, string logId)
		{
			// Payloads that are not exceptions are wrapped in a new Exception that records the
			// original type name, null when the payload is null.
			if (!(exception is Exception ex))
			{
				ex = new Exception();
				ex.Data.Add("Original exception type", exception?.GetType().FullName);
			}

			ex.Data.Add("Error code", errorCode);
			ex.Data.Add("Original code", originalCode);
			if (logId != null)
			{
				ex.Data.Add("Log id", logId);
			}

			await ex.SendToSentryAsync(ErrorLevel.Fatal);
		}
	}
}
