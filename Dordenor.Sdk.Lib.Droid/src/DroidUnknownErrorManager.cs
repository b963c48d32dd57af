/*
 * Maps an Android network exception to a status code on the response, sets a message only for
 * unrecognised exceptions, then hands the exception to the inherited single-argument HandleAsync.
 */
using System;
using System.Threading.Tasks;
using Dordenor.Common.Contracts;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Services;
using Dordenor.Sdk.Portable.Services.Implementations;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidUnknownErrorManager : UnknownErrorManager
    {
        public DroidUnknownErrorManager(ISentryClient sentryClient, IStringsService stringsService) : base(sentryClient,
            stringsService)
        {
        }

        public override Task HandleAsync<TOut>(Exception ex, ApiResponseWrapper<TOut> response)
        {
            // Types are compared for exact equality, so a subclass of any of the three Java
            // exceptions falls through to the unknown-error branch.
            var type = ex.GetType();
            // Cleared first so the three network cases leave no message, and only the
            // unknown-error branch sets one.
            response.StatusErrorMessage = null;
            if (type == typeof(Java.Net.UnknownHostException))
            {
                response.StatusCode = RequestStatusCode.NoInternetConnection;
            }
            else if (type == typeof(Java.Net.SocketException))
            {
                response.StatusCode = RequestStatusCode.ConnectionFail;
            }
            else if (type == typeof(Java.Net.SocketTimeoutException))
            {
                response.StatusCode = RequestStatusCode.ConnectionTimeout;
            }
            else
            {
                // Неизвестная ошибка
                response.StatusCode = RequestStatusCode.UnknownError;

                // The format argument code carries the numeric value of UnknownError.
                response.StatusErrorMessage = stringsService.Format("sdk.unhandledException", new { code = (int)response.StatusCode });
            }

            return HandleAsync(ex);
        }
    }
}
