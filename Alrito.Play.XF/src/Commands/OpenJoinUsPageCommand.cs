/*
 * Runs the "join us" action. It looks up a URL for the current platform and application language
 * in a JSON setting. It then either navigates to the in-app Register page, when registration is
 * enabled in configuration, or opens the found URL in the device browser. The URL lookup writes
 * into the joinUsUrl field through TryGetValue's out argument, and the branch that follows reads
 * that field.
 */
using Alrito.Play.XF.Services;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using Belberel.Social.Abstractions.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Belberel.User.Contracts.Messages;
using Xamarin.Forms;
using Dordenor.Belberel.User.Contracts;
using Newtonsoft.Json.Linq;

namespace Alrito.Play.XF.Commands
{
    public class OpenJoinUsPageCommand : AsyncCommand
    {
        private readonly ISettingsManager settingsManager;
        private readonly IExternalLinksService externalLinksService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly ILocalizationService localizationService;
        private readonly INavigationService navigationService;

        /// <summary>
        /// Written only when the whole lookup chain reaches TryGetValue; if any step yields null,
        /// the field keeps whatever value it held from an earlier execution.
        /// </summary>
        private string joinUsUrl;

        public OpenJoinUsPageCommand(
            ISettingsManager settingsManager,
            IExternalLinksService externalLinksService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ILocalizationService localizationService,
            INavigationService navigationService)
        {
            this.settingsManager = settingsManager;
            this.externalLinksService = externalLinksService;
            this.configurationContainer = configurationContainer;
            this.localizationService = localizationService;
            this.navigationService = navigationService;
        }

        /// <inheritdoc />
        public override async Task ExecuteAsync()
        {
            // The language string is the key into the per-language URL map below.
            var language = localizationService.GetApplicationLanguage();
            (this.settingsManager.GetSetting("Dordenor.Belberel.User.Authentication.JoinUsPlatformUrl") as JObject)
                ?.ToObject<JoinUsPlatformUrls>()?.JoinUsPlatformUrl?.FirstOrDefault(kvp =>
                        kvp.Key.Equals(Device.RuntimePlatform, StringComparison.CurrentCultureIgnoreCase))
                    .Value?.JoinUsLanguageUrl?.TryGetValue(language, out this.joinUsUrl);


            // The registration flag takes precedence, so the URL is used only when in-app
            // registration is off; with neither available, nothing happens.
            if (this.configurationContainer.Configuration.IsRegisterEnabled)
            {
                await this.navigationService.NavigationPages.NavigateToAsync("Register");
            }
            else if (!string.IsNullOrEmpty(joinUsUrl))
            {
                // The string must be a valid absolute URI for the Uri constructor to accept it.
                await this.externalLinksService.OpenDeviceBrowserScreenAsync(new Uri(joinUsUrl), "Join us");
            }
        }
    }
}
