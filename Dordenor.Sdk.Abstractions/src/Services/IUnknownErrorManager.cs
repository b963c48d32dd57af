/*
 * Handles an unknown exception, either by itself or together with the API response it came with.
 */
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    /// <summary>
    /// Contains different handlers for unknown errors
    /// </summary>
    public interface IUnknownErrorManager
    {
        Task HandleAsync(Exception ex);

        /// <summary>
        /// TOut must derive from ServiceResponse, the same constraint IHttpClientService uses for
        /// its ApiResponseWrapper results.
        /// </summary>
        Task HandleAsync<TOut>(Exception ex, ApiResponseWrapper<TOut> response) where TOut : ServiceResponse;
    }
}
