using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Sentry.Data;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Last handler for exceptions no other handler knows. The platform parts override the API
    /// overload to map their native network exceptions to status codes.
    /// </summary>
    public class UnknownErrorManager : IUnknownErrorManager
    {
        protected readonly ISentryClient sentryClient;
        protected readonly IStringsService stringsService;

        public UnknownErrorManager(ISentryClient sentryClient, IStringsService stringsService)
        {
            this.sentryClient = sentryClient;
            this.stringsService = stringsService;
        }

        /// <summary>
        /// Leaves a breadcrumb naming the exception, so the report sent for it afterwards carries it.
        /// </summary>
        public virtual Task HandleAsync(Exception ex)
        {
            sentryClient.AddTrail(new Breadcrumb("error.unknown")
            {
                Level = BreadcrumbLevel.Error,
                Message = ex?.Message,
                Data = new Dictionary<string, string> { { "type", ex?.GetType().FullName } }
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Marks the response as failed with an unknown error and its generic message.
        /// </summary>
        public virtual Task HandleAsync<TOut>(Exception ex, ApiResponseWrapper<TOut> response) where TOut : ServiceResponse
        {
            response.StatusCode = RequestStatusCode.UnknownError;
            response.StatusErrorMessage = stringsService.Format("sdk.unhandledException", new { code = (int)RequestStatusCode.UnknownError });

            return HandleAsync(ex);
        }
    }
}
