using System;
using System.Globalization;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;
using AppSettings = Dordenor.Sdk.Abstractions.Data.AppSettings;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The app language: the one the user picked (kept under the same preference key the bootstrap
    /// reads when it loads the strings and the language page writes), else the app settings'
    /// forced language, else the device's. The texts are loaded at the start, so a change restarts the
    /// app. Serves the Dordenor and the VellaTix interface alike.
    /// </summary>
    public class LocalizationService : ILocalizationService, Dordenor.Sdk.Abstractions.Services.ILocalizationService
    {
        private readonly AppSettings appSettings;
        private readonly Lazy<IRestartAppService> restartAppService;

        public LocalizationService(AppSettings appSettings, Lazy<IRestartAppService> restartAppService)
        {
            this.appSettings = appSettings;
            this.restartAppService = restartAppService;
        }

        private string SelectedLanguageKey => $"{appSettings.AppName}-{appSettings.ApiHost}-selectedCultureInfoLanguage";

        /// <summary>
        /// A null or empty language goes back to the automatic choice.
        /// </summary>
        public Task ChangeAppLanguageAsync(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                Preferences.Set(SelectedLanguageKey, (string)null);
            }
            else
            {
                Preferences.Set(SelectedLanguageKey, language);
            }

            ForceCultureInfo(GetApplicationCultureInfo().Name);
            restartAppService.Value.RestartApp(RestartReasonType.ChangingLanguage);
            return Task.CompletedTask;
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.CurrentUICulture;
        }

        public CultureInfo ForceCultureInfo(string netLanguage)
        {
            var cultureInfo = new CultureInfo(netLanguage);
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            CultureInfo.CurrentCulture = cultureInfo;
            CultureInfo.CurrentUICulture = cultureInfo;
            return cultureInfo;
        }

        public CultureInfo GetApplicationCultureInfo()
        {
            var language = Preferences.Get(SelectedLanguageKey, appSettings.ForceCultureInfoLanguage);
            return string.IsNullOrEmpty(language) ? GetCurrentCultureInfo() : new CultureInfo(language);
        }

        /// <summary>
        /// The two-letter code of the app language, e.g. "en".
        /// </summary>
        public string GetApplicationLanguage()
        {
            return GetApplicationCultureInfo().TwoLetterISOLanguageName;
        }
    }
}
