/*
 * Extends the base bootstrap handling. After the base has processed the response, the same
 * bootstrap answer is spread over several containers: the device rule's message into the bootstrap
 * data, the functionality switches and geolocation operations into the SDK configuration, the CMS
 * static pages into the app data, and the pages config into the views configuration manager.
 * Optional services come from the lifetime scope, and each step is skipped when its service is not
 * registered. Shared containers are changed in place, so readers see the new values once
 * HandleBootstrapResponse returns.
 */
using System.Linq;
using Autofac;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Data;
using static VellaTix.Contracts.Configurations.FunctionalityEnablingConfig;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;
using VellaTixServices = VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The SDK's start configuration: besides the settings and the start data of the base, the
    /// bootstrap answer sets the SDK configuration (functionality switches, geolocation
    /// operations), the blocked-device message, the static pages and the pages of the tabs, More
    /// page and context menu.
    /// </summary>
    public class TalladexBootstrapConfigurationManager : Dordenor.Sdk.Portable.Services.Implementations.BootstrapConfigurationManager, VellaTixServices.IBootstrapConfigurationManager
    {
        protected readonly DordenorServices.IConnectionStateManager connectionStateManager;
        protected readonly AppSettings appSettings;
        protected readonly DordenorServices.IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer;
        protected readonly VellaTixServices.IAppDataContainer<CalleLinAppData> vellaTixAppDataContainer;
        protected readonly VellaTixServices.IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly VellaTixServices.IRegionManager regionManager;
        protected readonly VellaTixServices.ILocalizationService localizationService;
        protected readonly VellaTixServices.IAlertService alertService;

        public TalladexBootstrapConfigurationManager(
            DordenorServices.IResponseHandler responseHandler,
            DordenorServices.IConnectionStateManager connectionStateManager,
            DordenorServices.IBootstrapApiService bootstrapApiService,
            AppSettings appSettings,
            DordenorServices.ISettingsManager settingsManager,
            DordenorServices.IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer,
            VellaTixServices.IAppDataContainer<CalleLinAppData> vellaTixAppDataContainer,
            VellaTixServices.IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            VellaTixServices.IRegionManager regionManager,
            VellaTixServices.ILocalizationService localizationService,
            ILifetimeScope scope,
            VellaTixServices.IAlertService alertService)
            : base(responseHandler, bootstrapApiService, settingsManager, scope)
        {
            this.connectionStateManager = connectionStateManager;
            this.appSettings = appSettings;
            this.dordenorSdkAppDataContainer = dordenorSdkAppDataContainer;
            this.vellaTixAppDataContainer = vellaTixAppDataContainer;
            this.configurationContainer = configurationContainer;
            this.regionManager = regionManager;
            this.localizationService = localizationService;
            this.alertService = alertService;
        }

        protected override void HandleBootstrapResponse(ApiResponseWrapper<BootstrapResponse> response)
        {
            // The base runs first, so its settings and start data are in place before the
            // SDK-specific parts are applied.
            base.HandleBootstrapResponse(response);

            // bootstrap is dereferenced below without a null check, so a response that reaches
            // this point must carry ApiResponse.
            var bootstrap = response.ApiResponse;

            // The message is written only when the resolved bootstrap data also implements the
            // VellaTix interface. A response without a DeviceRule sets the message to null and
            // clears any earlier one.
            if (scope.ResolveOptional<Dordenor.Sdk.Abstractions.AppStart.IBootstrapData>() is VellaTix.Sdk.Abstractions.AppStart.IBootstrapData bootstrapData)
            {
                bootstrapData.DisplayMessage = bootstrap.DeviceRule?.DisplayMessage;
            }

            var configuration = configurationContainer.Configuration;
            // Without a functionality block, the configuration keeps its previous switches.
            if (bootstrap.FunctionalityConfig != null)
            {
                ApplyFunctionalityConfig(configuration, bootstrap.FunctionalityConfig);
            }

            // Unlike the switches, this is overwritten every time, so a response without
            // operations sets it to null.
            configuration.GeolocalizationOperations = bootstrap.GeolocalizationOperations;

            // The footer's static pages, which the More page and the context menu list when their config asks.
            vellaTixAppDataContainer.Data.StaticPages = scope.ResolveOptional<Belberel.Sdk.Abstractions.Services.IBootstrapCmsManager>()?
                .GetStaticPages(new VellaTix.Sdk.Abstractions.Contracts.Messages.BootstrapResponse { Cms = bootstrap.Cms }) ?? vellaTixAppDataContainer.Data.StaticPages;

            // The server's pages come first; the SDK's default pages fill in what it leaves out.
            var pagesConfig = new VellaTix.Sdk.Abstractions.Contracts.Messages.PlatformPagesConfigItems();
            // Without a server pages block, the list passed on stays empty.
            if (bootstrap.PagesConfig != null)
            {
                pagesConfig.AddRange(bootstrap.PagesConfig);
            }

            // Views are registered only when a views configuration manager is in the scope.
            scope.ResolveOptional<VellaTixServices.IViewsConfigurationManager<IViewDefinition>>()?.RegisterViews(pagesConfig);
        }

        /// <summary>
        /// Copies each switch one to one and overwrites every earlier value. Because the method is
        /// virtual, a derived manager can map more switches or change these.
        /// </summary>
        protected virtual void ApplyFunctionalityConfig(TalladexSdkConfiguration configuration, PlatformFunctionalityConfig functionality)
        {
            configuration.IsLoginEnabled = functionality.LoginEnabled;
            configuration.IsRegisterEnabled = functionality.RegisterEnabled;
            configuration.IsLandingPageEnabled = functionality.LandingPageGuestEnabled;
            configuration.LoginScreenOnStartEnabled = functionality.LoginScreenOnStartEnabled;
            configuration.HasOAuthExternalLoginPage = functionality.OAuthExternalLoginPage;
            configuration.CanGuestPlay = functionality.GuestsCanPlay;
            configuration.AreTrailersForGuestUsersEnabled = functionality.TrailersForGuestUsers;
            configuration.IsOneChannelModeEnabled = functionality.OneChannelModeEnabled;
            configuration.AreVodsEnabled = functionality.Vods;
            configuration.AreVodsLocalEnabled = functionality.LocalVods;
            configuration.IsCatchupEnabled = functionality.Catchups;
            configuration.IsTimeshiftEnabled = functionality.Timeshift;
            configuration.IsNetworkPvrEnabled = functionality.NPvr;
            configuration.IsLocalPvrEnabled = functionality.LPvr;
            configuration.IsRealTimeEpgEnabled = functionality.RealTimeEpgEnabled;
            configuration.IsInAppPurchasesEnabled = functionality.InAppPurchasesEnabled;
            configuration.IsWebPurchasesEnabled = functionality.WebPurchasesEnabled;
            configuration.ArePromoCodesEnabled = functionality.PromoCodes;
            configuration.IsNetflixSubscriptionModeEnabled = functionality.NetflixSubscriptionModeEnabled;
            configuration.IsLandingPageChannelsListEnabled = functionality.LandingPageChannelsListEnabled;

            // The three related-list switches change only when a Recommendation block is present;
            // otherwise they keep their values.
            if (functionality.Recommendation != null)
            {
                configuration.AreSimilarVodAssetsEnabled = functionality.Recommendation.VodRelatedList;
                configuration.AreSimilarEpgAssetsEnabled = functionality.Recommendation.EpgRelatedList;
                configuration.AreNextEpgAssetsEnabled = functionality.Recommendation.EpgNextList;
            }
        }
    }
}
