using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Use it to process external Deep links
    /// </summary>
    public class ExternalLinksService : IExternalLinksService
    {
        private readonly IAnalyticsService analyticsService;
        private readonly ISettingsManager settingsManager;
        private readonly ILocalizationService localizationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLinksService"/> class.
        /// </summary>
        /// <param name="analyticsService">Analytics Service</param>
        /// <param name="settingsManager">Seetings Manager</param>
        /// <param name="localizationService">Localization Service</param>
        public ExternalLinksService(
            IAnalyticsService analyticsService,
            ISettingsManager settingsManager,
            ILocalizationService localizationService)
        {
            this.analyticsService = analyticsService;
            this.settingsManager = settingsManager;
            this.localizationService = localizationService;
        }

        /// <summary>
        /// Use it to open FAQ page on the device.
        /// </summary>
        /// <returns></returns>
        public async Task OpenFaqAsync()
        {
            var language = localizationService.GetApplicationLanguage();

            // The setting is converted only when it is a JObject; any other value or a missing
            // setting leaves the FAQ map null.
            var multilanguageFaqUrls = (this.settingsManager.GetSetting("VellaTix.Cms.MultilanguageFaqUrls") as JObject)?.ToObject<MultilanguageFaqUrls>();
            var faqUrls = multilanguageFaqUrls?.FaqUrls;

            // Nothing opens, and no analytics event is sent, when the current language has no
            // entry or its link is empty or not an absolute URI.
            if (faqUrls != null && faqUrls.TryGetValue(language, out var link) && !String.IsNullOrEmpty(link) && Uri.TryCreate(link, UriKind.Absolute, out var Url))
            {
                await OpenDeviceUriAsync(Url, "Faq");
            }
        }

        /// <summary>
        /// Use it to open device browser screen  
        /// </summary>
        /// <param name="uri">Uri to messengers, i.e android://com.telegram.messenger"</param>
        /// <param name="analiticsPageCodename">Analytic service string parameter for sending  -  online button
        /// clicking statistics  </param>
        public async Task OpenDeviceBrowserScreenAsync(Uri uri, string analiticsPageCodename)
        {
            // A null uri returns without opening anything or sending analytics.
            if (uri == default)
            {
                return; 
            }
            await OpenDeviceUriAsync(uri, analiticsPageCodename);
        }

        /// <summary>
        /// Use it to open device browser screen  
        /// </summary>
        /// <param name="pageRouteSettingCodename">Codename global settings, i.e "VellaTix.Cms.WebUrl"</param>
        /// <param name="analiticsPageCodename">Analytic service string parameter for sending  -  online button
        /// clicking statistics  </param>
        public async Task OpenDeviceBrowserScreenAsync(string pageRouteSettingCodename, string analiticsPageCodename)
        {
            if (String.IsNullOrEmpty(pageRouteSettingCodename))
            {
                return;
            }
            await OpenDeviceBrowserPageFromCodenameAsync(pageRouteSettingCodename, analiticsPageCodename);
        }

        private async Task OpenDeviceBrowserPageFromCodenameAsync(string pageRouteSettingCodename, string analiticsPageCodename)
        {
            // Whitespace-only codenames are also rejected here, which the public overload's empty
            // check lets through.
            if (string.IsNullOrWhiteSpace(pageRouteSettingCodename))
            {
                return;
            }

            var link = this.settingsManager.GetSetting<string>(pageRouteSettingCodename);

            // A missing, empty or non-absolute setting value is ignored without opening anything.
            if (!String.IsNullOrEmpty(link) && Uri.TryCreate(link, UriKind.Absolute, out Uri Url))
            {
                await OpenDeviceUriAsync(Url, analiticsPageCodename);
            }
        }

        private async Task OpenDeviceUriAsync (Uri uri, string analiticsPageCodename) 
        {
            // The click event is sent only after the launcher call completes; if it throws, no
            // event is recorded.
            await Launcher.OpenAsync(uri);
            analyticsService.SendEvent("Link", "Click", analiticsPageCodename);
        }
    }
}
