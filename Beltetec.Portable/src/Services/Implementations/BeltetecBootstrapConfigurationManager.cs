/*
 * Runs the base bootstrap handling, then moves the optional cities setting from the bootstrap
 * response into the shared city store. The setting must arrive as a JSON object with a Cities
 * array. Any other shape, or a null Cities list, is ignored and the store keeps what it had. The
 * list is sorted before it is stored, so readers of the store see the cities in order.
 */
using System.Linq;
using Autofac;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using Newtonsoft.Json.Linq;
using DordenorData = Dordenor.Sdk.Abstractions.Data;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;

namespace Beltetec.Portable.Services.Implementations
{
	public class BeltetecBootstrapConfigurationManager : TalladexBootstrapConfigurationManager
	{
		private readonly IBeltetecCityStore beltetecCityStore;

		public BeltetecBootstrapConfigurationManager(DordenorServices.IResponseHandler responseHandler,
			DordenorServices.IConnectionStateManager connectionStateManager,
			DordenorServices.IBootstrapApiService bootstrapApiService, 
			DordenorData.AppSettings appSettings,
			DordenorServices.ISettingsManager settingsManager, 
			DordenorServices.IAppDataContainer<DordenorData.DordenorSdkAppData> dordenorSdkAppDataContainer,
			IAppDataContainer<CalleLinAppData> vellaTixAppDataContainer,
			IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
			IRegionManager regionManager,
			ILocalizationService localizationService,
			ILifetimeScope scope,
			IAlertService alertService,
			IBeltetecCityStore beltetecCityStore) : base(responseHandler,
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
			this.beltetecCityStore = beltetecCityStore;
		}

		protected override void HandleBootstrapResponse(DordenorData.ApiResponseWrapper<BootstrapResponse> response)
		{
			// Base handling runs first; if it throws, the city list is not updated.
			base.HandleBootstrapResponse(response);

			// This key must match BeltetecConstants.Settings.Cities; a missing key leaves the
			// store with its previous list.
			if (response.ApiResponse.Settings.TryGetValue("VellaTix.DorvoRa.User.BeltetecCitiesConfiguration", out var citiesValue))
			{
				var test = citiesValue as JObject;
				if (test != null)
				{
					// ToObject maps the JSON Cities array onto the list; if the property is
					// missing, Cities stays null and the update is skipped.
					var beltetecCities = test.ToObject<BeltetecCities>();

					if (beltetecCities?.Cities != null)
					{
						// Sorts with the default string comparer, e.g. [Zadar, Bern] becomes
						// [Bern, Zadar]; the sorted object then replaces the stored one in a
						// single assignment.
						beltetecCities.Cities = beltetecCities.Cities.OrderBy(x => x).ToList();
						beltetecCityStore.BeltetecCities = beltetecCities;
					}
				}
			}
		}
	}
}
