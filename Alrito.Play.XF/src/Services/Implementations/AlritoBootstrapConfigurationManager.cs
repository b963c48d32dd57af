/*
 * Subclasses the base bootstrap configuration manager without adding any state of its own. The
 * constructor hands every dependency to the base class, and the single override runs the base
 * response handling first. It then writes three flags on the Configuration object of the shared
 * configuration container. Any code that later reads that container sees those flags as false,
 * whatever the bootstrap response held.
 */
using Autofac;

using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Services.Implementations;

using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace Alrito.Play.XF.Services.Implementations
{
    /// <summary>
    /// Keeps all of the base bootstrap handling and only forces three configuration flags off once
    /// the response has been processed.
    /// </summary>
    public class AlritoBootstrapConfigurationManager : TalladexBootstrapConfigurationManager
    {
        /// <summary>
        /// Passes all twelve dependencies to the base constructor unchanged and in the same order.
        /// Any change to the base constructor's signature must be mirrored here.
        /// </summary>
        public AlritoBootstrapConfigurationManager(
            Dordenor.Sdk.Abstractions.Services.IResponseHandler responseHandler, 
            Dordenor.Sdk.Abstractions.Services.IConnectionStateManager connectionStateManager, 
            Dordenor.Sdk.Abstractions.Services.IBootstrapApiService bootstrapApiService, 
            AppSettings appSettings, 
            Dordenor.Sdk.Abstractions.Services.ISettingsManager settingsManager, 
            Dordenor.Sdk.Abstractions.Services.IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer, 
            VellaTix.Sdk.Abstractions.Services.IAppDataContainer<CalleLinAppData> vellaTixAppDataContainer, 
            VellaTix.Sdk.Abstractions.Services.IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, 
            IRegionManager regionManager, 
            VellaTix.Sdk.Abstractions.Services.ILocalizationService localizationService, 
            ILifetimeScope scope, 
            VellaTix.Sdk.Abstractions.Services.IAlertService alertService) :
            base(
                responseHandler, 
                connectionStateManager, 
                bootstrapApiService, 
                appSettings, 
                settingsManager, 
                dordenorSdkAppDataContainer, 
                vellaTixAppDataContainer, 
                configurationContainer, 
                regionManager, 
                localizationService, 
                scope, 
                alertService)
        {
        }

        /// <summary>
        /// The response is not inspected or changed here; all of its parsing stays in the base
        /// implementation.
        /// </summary>
        protected override void HandleBootstrapResponse(ApiResponseWrapper<BootstrapResponse> response)
        {
            // If the base handler throws, the three assignments below are skipped, so the flags
            // keep whatever values they had.
            base.HandleBootstrapResponse(response);

            // These run after the base handler so they override whatever the bootstrap response
            // set. Moving them before the base call would let the response values win.
            this.configurationContainer.Configuration.ShowPinForAgreements = false;
            this.configurationContainer.Configuration.IsBannersMarginEnabled = false;
            this.configurationContainer.Configuration.IsParentalControlEditEnabled = false;
        }
    }
}
