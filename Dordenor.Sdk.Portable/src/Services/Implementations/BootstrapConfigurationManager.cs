/*
 * BootstrapAsync awaits the API call, then passes the wrapped response and a callback to the
 * response handler. HandleBootstrapResponse runs only if the handler invokes that callback. It
 * writes the settings first, then fills IBootstrapData only when the scope has one registered.
 * Both methods are virtual, so a derived manager can replace either step.
 */
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Contracts.Messages;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Fetches the server configuration at start. On success the settings replace the current
    /// ones and the start data (device allowed, version check, cookie policy) is handed to the
    /// registered IBootstrapData; a failure goes through the response handler (alert or service
    /// mode).
    /// </summary>
    public class BootstrapConfigurationManager : IBootstrapConfigurationManager
    {
        /// <summary>
        /// The fields are protected so that an override of either method can use the same services.
        /// </summary>
        protected readonly IResponseHandler responseHandler;
        protected readonly IBootstrapApiService bootstrapApiService;
        protected readonly ISettingsManager settingsManager;
        protected readonly ILifetimeScope scope;

        public BootstrapConfigurationManager(
            IResponseHandler responseHandler,
            IBootstrapApiService bootstrapApiService,
            ISettingsManager settingsManager,
            ILifetimeScope scope)
        {
            this.responseHandler = responseHandler;
            this.bootstrapApiService = bootstrapApiService;
            this.settingsManager = settingsManager;
            this.scope = scope;
        }

        public virtual async Task BootstrapAsync()
        {
            // ConfigureAwait(false) lets the handler and the settings write continue off the
            // caller's synchronization context.
            var response = await bootstrapApiService.BootstrapAsync().ConfigureAwait(false);

            await responseHandler.HandleAsync(response, () => HandleBootstrapResponse(response)).ConfigureAwait(false);
        }

        protected virtual void HandleBootstrapResponse(ApiResponseWrapper<BootstrapResponse> response)
        {
            var bootstrap = response.ApiResponse;

            // Settings are applied before the IBootstrapData check, so they take effect even when
            // no IBootstrapData is registered.
            settingsManager.SetSettings(bootstrap.Settings);

            var bootstrapData = scope.ResolveOptional<IBootstrapData>();
            if (bootstrapData == null)
            {
                return;
            }

            bootstrapData.IsDeviceAllowed = bootstrap.IsDeviceAllowed;
            // Only the first available cookie policy codename is kept; a null or empty list gives
            // null.
            bootstrapData.CookiePolicyCodename = bootstrap.AvailableCookiePoliceCodenames?.FirstOrDefault();

            var checkVersion = bootstrap.CheckVersion;
            // Action is cast through int, so the server and SDK enums must share numeric values. A
            // missing CheckVersion resets any earlier data to null.
            bootstrapData.CheckVersionData = checkVersion == null ? null : new CheckVersionData
            {
                Action = (CheckVersionAction)(int)checkVersion.Action,
                DefaultTitle = checkVersion.DefaultTitle,
                DefaultText = checkVersion.DefaultText,
                HelpUrl = checkVersion.HelpUrl,
                ShopUrl = checkVersion.ShopUrl,
                Version = checkVersion.Version
            };
        }
    }
}
