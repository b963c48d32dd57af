/*
 * Sets up the app's start actions by passing every dependency unchanged to the base start-action
 * class and then handing a new BeltetecAgeRatingConfiguration to the inherited LoadAgeRating.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.AppStart;
using VellaTix.Sdk.XF.Services;
using Beltetec.XF.Resources;

namespace Beltetec.XF.AppStart
{
	public class BeltetecStartActions : TalladexStartActions
	{
		public BeltetecStartActions(
			Dordenor.Sdk.Abstractions.Services.IAppUpdateService appUpdateService,
			Dordenor.Sdk.Abstractions.Services.IConnectionStateManager connectionStateManager,
			INavigationService navigationService,
			Dordenor.Sdk.Abstractions.Services.IServiceModeService serviceModeService,
			Dordenor.Sdk.Abstractions.Services.IAppDataContainer<Dordenor.Sdk.Abstractions.Data.DordenorSdkAppData> dordenorSdkAppDataContainer,
			IUserManager userManager,
			IStartupPagesManager startupPagesManager,
			IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
			: base(
				appUpdateService,
				connectionStateManager,
				navigationService,
				serviceModeService,
				dordenorSdkAppDataContainer,
				userManager,
				startupPagesManager,
				configurationContainer)
		{
			// This runs after the base constructor has finished, so the base state exists before
			// the age-rating configuration is loaded.
			LoadAgeRating(new BeltetecAgeRatingConfiguration());
		}
	}
}
