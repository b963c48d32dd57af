/*
 * Sets up app startup by handing every dependency to the base startup actions, loading a
 * no-age-rating configuration, and, only when the configuration enables an external OAuth login
 * page, showing onboarding each time a user profile becomes ready. The profile signal goes through
 * a filter, so onboarding opens only once the running application reports itself loaded.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.Abstractions.Data.AgeRating;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using System.Reactive.Linq;
using Xamarin.Forms;
using System;
using VellaTix.Sdk.XF.AppStart;
using ProfilesContainer = VellaTix.Sdk.Abstractions.Data.ProfilesContainer;

namespace Alrito.Play.XF.AppStart
{
    public class AlritoStartActions : TalladexStartActions
    {
        public AlritoStartActions(Dordenor.Sdk.Abstractions.Services.IAppUpdateService appUpdateService,
            Dordenor.Sdk.Abstractions.Services.IConnectionStateManager connectionStateManager,
            INavigationService navigationService,
            Dordenor.Sdk.Abstractions.Services.IServiceModeService serviceModeService,
            Dordenor.Sdk.Abstractions.Services.IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer,
            IUserManager userManager,
            IStartupPagesManager startupPagesManager,
            VellaTix.Sdk.Abstractions.Services.IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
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
            // Runs after the base constructor has stored the shared services, so every instance
            // starts with the no-age-rating configuration.
            LoadAgeRating(new NoAgeRatingConfiguration());

            // The flag is read once here, so changing the configuration later neither adds nor
            // removes the subscription.
            if (this.configurationContainer.Configuration.HasOAuthExternalLoginPage)
            {
                // Events arriving while the app is not loaded, or under another application type,
                // are dropped rather than deferred.
                this.userManager.WhenUserProfileReady
                    .Where(_ =>         // avoid being executed by a social messaging event before app is loaded
                        Application.Current is CalleLinXfApp p
                        && p.IsAppLoaded)
                    .Subscribe(this.OnUserProfileReady);
            }
        }

        /// <summary>
        /// Async void fits the Subscribe callback; the profiles argument is unused, since each
        /// passing event just opens onboarding.
        /// </summary>
        private async void OnUserProfileReady(ProfilesContainer profilesContainer)
        {
            await this.startupPagesManager.ShowOnboardingAsync();
        }
    }
}
