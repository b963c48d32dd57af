using System.Threading.Tasks;
using Dordenor.Common;
using Dordenor.Common.Contracts;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Configuration mode is a server setting; service mode is an API result with the service-mode
    /// code. Handling service mode marks the app data, so the start actions set no first page;
    /// showing a screen for either mode is left to the UI layer's subclass.
    /// </summary>
    public class ServiceModeService : IServiceModeService
    {
        protected readonly ISettingsManager settingsManager;
        protected readonly IAppDataContainer<DordenorSdkAppData> appDataContainer;

        public ServiceModeService(ISettingsManager settingsManager, IAppDataContainer<DordenorSdkAppData> appDataContainer)
        {
            this.settingsManager = settingsManager;
            this.appDataContainer = appDataContainer;
        }

        public virtual bool CheckIsInConfigurationMode()
        {
            return settingsManager.GetSetting(DordenorSdkConstants.Bootstrap.ConfigurationModeEnabled, false);
        }

        public virtual bool CheckIsInServiceMode(ServiceResponse.ServiceResult result)
        {
            return result != null && result.Code == CommonServiceResultCodes.ServiceMode;
        }

        public virtual Task HandleConfigurationModeAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task HandleServiceModeAsync()
        {
            appDataContainer.Data.IsInServiceMode = true;
            return Task.CompletedTask;
        }
    }
}
