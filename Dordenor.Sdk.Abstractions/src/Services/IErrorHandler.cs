/*
 * Handles errors from three sources: enum codes, backend code strings with a log id, and native
 * code strings; each source has an overload that also carries untyped additional data.
 */
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IErrorHandler
    {
        /// <summary>
        /// errorType defaults to ErrorType.Default when it is omitted.
        /// </summary>
        Task HandleAsync(Enum code, object exception, ErrorType errorType = ErrorType.Default);

        Task HandleAsync(Enum code, object exception, object additionalData, ErrorType errorType = ErrorType.Default);

        Task HandleBackendErrorAsync(string backendCode, object exception, string logId);

        Task HandleBackendErrorAsync(string backendCode, object exception, string logId, object additionalData);

        Task HandleNativeErrorAsync(string nativeCode, object exception);

        Task HandleNativeErrorAsync(string nativeCode, object exception, object additionalData);
    }
}
