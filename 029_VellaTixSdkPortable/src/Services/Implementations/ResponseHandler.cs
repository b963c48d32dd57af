using System;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Sentry.Data;
using ErrorLevel = VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Services.Implementations.ResponseHandler (018):
    // success = HTTP 2xx and Result.Success; else service mode, expired session (9507/9003), the
    // caller's error action or an alert.
    public class ResponseHandler : IResponseHandler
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
            if (response.StatusCode == RequestStatusCode.Success)
            {
                if (response.ApiResponse?.Result != null && response.ApiResponse.Result.Success)
                {
                    await apiSuccessAction();
                }
                else if (serviceModeService.CheckIsInServiceMode(response.ApiResponse?.Result))
                {
                    await serviceModeService.HandleServiceModeAsync();
                }
                else if (await HandleExpiredTokenAsync(response))
                {
                    return;
                }
                else if (apiErrorAction != null)
                {
                    await apiErrorAction();
                }
                else
                {
                    await alertService.DisplayAlertAsync(appSettings.AppName, GetErrorMessageBaseOnResponse(response.ApiResponse?.Result), stringsService.Format("sdk.ok"));
                }
            }
            else if (response.StatusCode == RequestStatusCode.NoConnection)
            {
                // The connection state manager shows its own alert.
                return;
            }
            else if (response.StatusCode == RequestStatusCode.UnknownError || response.StatusCode == RequestStatusCode.Cancelled)
            {
                var message = $"Error - {response.StatusErrorMessage}{Environment.NewLine}{response.InputRequestMessage?.RequestUri}{Environment.NewLine}{response.ApiResponse?.Result?.MessageDetails}";
                await sentryClient.CaptureAsync(new SentryEvent(message, ErrorLevel.Warning));
            }
            else if (responseErrorAction != null)
            {
                await responseErrorAction();
            }
            else
            {
                var responseResult = response.ApiResponse?.Result;
                await alertService.DisplayAlertAsync(appSettings.AppName, responseResult != null ? GetErrorMessageBaseOnResponse(responseResult) : response.StatusErrorMessage, stringsService.Format("sdk.ok"));
            }
        }

        public Task HandleAsync<T>(
            ApiResponseWrapper<T> response,
            Action apiSuccessAction,
            Action apiErrorAction = null,
            Action responseErrorAction = null) where T : ServiceResponse
        {
            return HandleAsync(response, ToFunc(apiSuccessAction), ToFunc(apiErrorAction), ToFunc(responseErrorAction));
        }

        public string GetErrorMessageBaseOnResponse(ServiceResponse.ServiceResult serviceResult, string errorMessage = null)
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

        private static Func<Task> ToFunc(Action action)
        {
            if (action == null)
            {
                return null;
            }

            return () =>
            {
                action();
                return Task.CompletedTask;
            };
        }

        private async Task<bool> HandleExpiredTokenAsync<T>(ApiResponseWrapper<T> response) where T : ServiceResponse
        {
            var expiredSessionHandler = scope.ResolveOptional<IExpiredSessionHandler>();
            if (expiredSessionHandler == null || string.IsNullOrWhiteSpace(tokenManager.Token) && response.WasRequestAuthenticated)
            {
                return false;
            }

            try
            {
                var resultCode = response.ApiResponse?.Result?.Code;
                if (resultCode == 9507 || resultCode == 9003)
                {
                    return await expiredSessionHandler.HandleExpiredTokenAsync(response);
                }

                return false;
            }
            catch (Exception e)
            {
                await sentryClient.CaptureAsync(new SentryEvent(e, ErrorLevel.Fatal));
                return false;
            }
        }
    }
}
