/*
 * Routes an ApiResponseWrapper first by its transport status and then by the service result inside
 * it. The outcome is one of these: the success callback, service-mode handling, expired-token
 * renewal, the caller's error callbacks, a warning event sent to Sentry, a user alert, or nothing.
 * The Action overloads and the VellaTix interface members all convert their arguments and call the
 * Func<Task> overload, so the routing lives in one place.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;
using static Dordenor.Common.ServiceResponse;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class ResponseHandler : IResponseHandler, VellaTix.Sdk.Abstractions.Services.IResponseHandler
    {
        protected readonly ISentryClient sentryClient;
        private readonly ILifetimeScope scope;
        private readonly IStringsService stringsService;
        private readonly IAlertService alertService;
        private readonly AppSettings appSettings;
        private readonly ITokenManager tokenManager;
        private readonly IServiceModeService serviceModeService;

        public ResponseHandler(
            ILifetimeScope scope,
            IStringsService stringsService,
            IAlertService alertService,
            AppSettings appSettings,
            ITokenManager tokenManager,
            ISentryClient sentryClient,
            IServiceModeService serviceModeService)
        {
            this.scope = scope;
            this.stringsService = stringsService;
            this.alertService = alertService;
            this.appSettings = appSettings;
            this.tokenManager = tokenManager;
            this.sentryClient = sentryClient;
            this.serviceModeService = serviceModeService;
        }

        public async Task HandleAsync<T>(
            ApiResponseWrapper<T> response,
            Func<Task> apiSuccessAction,
            Func<Task> apiErrorAction = null,
            Func<Task> responseErrorAction = null) where T : ServiceResponse
        {
            // A Success transport status can still carry a failed service result, so the checks
            // below run in order: result success, service mode, expired token, the caller's error
            // callback, and finally an alert.
            if (response.StatusCode == RequestStatusCode.Success)
            {
                if (response.ApiResponse?.Result != null && response.ApiResponse.Result.Success)
                {
                    await apiSuccessAction();
                }
                else if (serviceModeService.CheckIsInServiceMode(response?.ApiResponse?.Result))
                {
                    await serviceModeService.HandleServiceModeAsync();
                }
                else if (await HandleExpiredTokenAsync(response))
                {
                    // The expired-token handler reported the result as handled, so no error
                    // callback or alert follows.
                    return;
                }
                else if (apiErrorAction != null)
                {
                    await apiErrorAction();
                }
                else
                {
                    // The result may be null here, and GetErrorMessageBaseOnResponse then falls
                    // back to the unhandled-exception text with code -1.
                    await alertService.DisplayAlertAsync(appSettings.AppName, GetErrorMessageBaseOnResponse(response?.ApiResponse?.Result), stringsService.Format("sdk.ok"));
                }
            }
            else if (
                response.StatusCode == RequestStatusCode.ConnectionError
                || response.StatusCode == RequestStatusCode.ServerError
                || response.StatusCode == RequestStatusCode.NotFoundError
                || response.StatusCode == RequestStatusCode.Conflicted
                || response.StatusCode == RequestStatusCode.Forbidden
                || response.StatusCode == RequestStatusCode.Unauthorized)
            {
                // These statuses end handling with no callback, no alert and no Sentry event.
                return;
            }
            else if (response.StatusCode == RequestStatusCode.UnknownError || response.StatusCode == RequestStatusCode.Cancelled)
            {
                // Null parts of the status message, request URI or result details become empty
                // text in the interpolation, so the event is still sent.
                var message = $"Error - {response.StatusErrorMessage}{Environment.NewLine}{response.InputRequestMessage?.RequestUri?.AbsoluteUri}{Environment.NewLine}{response.ApiResponse?.Result?.MessageDetails}";
                await sentryClient.CaptureAsync(new SentryEvent(message, ErrorLevel.Warning));
            }
            else
            {
                // Any status not matched above goes to the caller's response-error callback, or to
                // an alert when no callback was given.
                if (responseErrorAction != null)
                {
                    await responseErrorAction();
                }
                else
                {
                    await HandleOtherExceptionsAsync(response);
                }
            }
        }

        public async Task HandleAsync<T>(
            ApiResponseWrapper<T> response,
            Action apiSuccessAction,
            Action apiErrorAction = null,
            Action responseErrorAction = null) where T : ServiceResponse
        {
            // ToFunc wraps the Action callbacks, and the optional ones stay null when not given,
            // so the null checks in the main overload still choose the fallbacks.
            await HandleAsync(response, apiSuccessAction.ToFunc(), apiErrorAction?.ToFunc(), responseErrorAction?.ToFunc());
        }

        /// <summary>
        /// The VellaTix IResponseHandler: the same handling of the same response, as VellaTix wraps it.
        /// </summary>
        Task VellaTix.Sdk.Abstractions.Services.IResponseHandler.HandleAsync<T>(VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<T> response, Func<Task> apiSuccessAction, Func<Task> apiErrorAction, Func<Task> responseErrorAction)
        {
            return HandleAsync((ApiResponseWrapper<T>)response, apiSuccessAction, apiErrorAction, responseErrorAction);
        }

        Task VellaTix.Sdk.Abstractions.Services.IResponseHandler.HandleAsync<T>(VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<T> response, Action apiSuccessAction, Action apiErrorAction, Action responseErrorAction)
        {
            // Goes through the Action overload, which wraps the callbacks and then applies the
            // same routing.
            return HandleAsync((ApiResponseWrapper<T>)response, apiSuccessAction, apiErrorAction, responseErrorAction);
        }

        /// <summary>
        /// Picks the first usable text: an explicit errorMessage, then the result's DisplayMessage,
        /// then the localized string for code 9534, and otherwise the generic unhandled-exception
        /// string. For example, a null result with no message gives that generic string formatted
        /// with code -1.
        /// </summary>
        public string GetErrorMessageBaseOnResponse(ServiceResult serviceResult, string errorMessage = null)
        {
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return errorMessage;
            }

            if (!string.IsNullOrWhiteSpace(serviceResult?.DisplayMessage))
            {
                return serviceResult.DisplayMessage;
            }

            if (serviceResult?.Code == 9534)
            {
                return stringsService.Format("sdk.error9534");
            }

            return stringsService.Format("sdk.unhandledException", new { code = serviceResult?.Code ?? -1 });
        }

        private async Task<bool> HandleExpiredTokenAsync<T>(ApiResponseWrapper<T> response) where T : ServiceResponse
        {
            // Autofac's ResolveOptional returns null when no IExpiredSessionHandler is registered,
            // and that case counts as not handled.
            var handleExpiredTokenService = scope.ResolveOptional<IExpiredSessionHandler>();
            // && binds tighter than ||: this gives up when no handler is registered, or when a
            // request sent without a token still has no token to renew.
            if (handleExpiredTokenService == null || string.IsNullOrWhiteSpace(tokenManager.Token) && !response.WasRequestAuthenticated)
            {
                return false;
            }

            try
            {
                var resultCode = response?.ApiResponse?.Result?.Code;

                // Only result codes 9507 and 9003 reach the handler, and its boolean decides
                // whether HandleAsync stops there.
                if (resultCode == 9507 || resultCode == 9003)
                {
                    return await handleExpiredTokenService.HandleExpiredTokenAsync(response);
                }

                return false;
            }
            catch (Exception e)
            {
                // A handler failure is sent to Sentry and reported as not handled, so HandleAsync
                // goes on to the error callback or the alert.
                await e.SendToSentryAsync();
                return false;
            }
        }

        private async Task HandleOtherExceptionsAsync<T>(ApiResponseWrapper<T> response) where T : ServiceResponse
        {
            var responseResult = response?.ApiResponse?.Result;

            // When the wrapper has no service result, the alert shows the wrapper's
            // StatusErrorMessage instead.
            await alertService.DisplayAlertAsync(appSettings.AppName, responseResult != null ? GetErrorMessageBaseOnResponse(responseResult) : response?.StatusErrorMessage, stringsService.Format("sdk.ok"));
        }
    }
}
