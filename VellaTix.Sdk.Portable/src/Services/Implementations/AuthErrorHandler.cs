/*
 * Reacts to a failed authentication result. A handler registered in Autofac under the result code
 * gets the first chance. If none handles it, a localized alert is shown. The alert title comes
 * from a small code-to-key map or falls back to the app name. The message comes from
 * GetErrorMessage, which subclasses can override and which falls back to the shared response
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using static Dordenor.Common.ServiceResponse;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AuthErrorHandler : IAuthErrorHandler
    {
        private readonly AppSettings appSettings;
        protected readonly IStringsService stringsService;
        protected readonly IResponseHandler responseHandler;
        private readonly IAlertService alertService;
        private readonly ILifetimeScope scope;
        /// <summary>
        /// Codes listed here get a localized title key; any other code uses the app name as the
        /// title.
        /// </summary>
        private readonly IDictionary<int, string> errorCodesToTileMap = new Dictionary<int, string> {
            {ServiceResult.UnknownClient, "sdk.loginAlertTitle"},
            {ServiceResult.ExternalAuthenticationServiceNotAvailable, "sdk.loginAlertTitle"},
        };

        public AuthErrorHandler(AppSettings appSettings, IStringsService stringsService, IResponseHandler responseHandler, IAlertService alertService, ILifetimeScope scope)
        {
            this.appSettings = appSettings;
            this.stringsService = stringsService;
            this.responseHandler = responseHandler;
            this.alertService = alertService;
            this.scope = scope;
        }

        public async Task HandleErrorAsync(ServiceResult serviceResult, IDictionary<string, string> additionalData)
        {
            if (serviceResult == null)
            {
                return;
            }

            // The keyed lookup is optional: an unregistered code gives null rather than an
            // exception.
            var authConcreteErrorHandler = this.scope.ResolveOptionalKeyed<IAuthConcreteErrorHandler>(serviceResult.Code);
            // The alert is skipped only when a specific handler exists and reports true; a handler
            // that returns false still leads to the generic alert.
            if (authConcreteErrorHandler != null && await authConcreteErrorHandler.HandleErrorAsync(additionalData))
            {
                return;
            }

            string dialogTitle;
            if (errorCodesToTileMap.TryGetValue(serviceResult.Code, out var titleKey) && !string.IsNullOrWhiteSpace(titleKey))
            {
                dialogTitle = this.stringsService.Format(titleKey);
            }
            else
            {
                dialogTitle = this.appSettings.AppName;
            }

            var dialogMessage = GetErrorMessage(serviceResult);

            await this.alertService.DisplayAlertAsync(dialogTitle, dialogMessage, this.stringsService.Format("sdk.ok"));
        }

        protected virtual string GetErrorMessage(ServiceResult serviceResult)
        {
            string message = String.Empty;

            switch (serviceResult.Code)
            {
                case ServiceResult.ExternalAuthenticationServiceNotAvailable:
                {
                    // The numeric code is appended in parentheses, for example "message (code)".
                    message = $"{stringsService.Format("sdk.externalAuthenticationServiceNotAvailable")} ({serviceResult.Code})";
                    break;
                }
                case ServiceResult.UnknownClient:
                {
                    message = stringsService.Format("sdk.loginFailureBadLoginOrPassword");
                    break;
                }
                case ServiceResult.InactiveAccount:
                {
                    message = stringsService.Format("sdk.inactiveAccountResend");
                    break;
                }
                case ServiceResult.LoginAlreadyExists:
                {
                    message = stringsService.Format("sdk.loginAlreadyExists");
                    break;
                }
            }

            if (string.IsNullOrWhiteSpace(message))
            {
                // Codes with no case here, or whose string formats to blank, take their text from
                // the response handler's generic mapping.
                message = responseHandler.GetErrorMessageBaseOnResponse(serviceResult, null);
            }

            return message;
        }
    }
}
