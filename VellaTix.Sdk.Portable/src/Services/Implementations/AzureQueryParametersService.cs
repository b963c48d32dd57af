/*
 * Supplies the extra query parameters for the Azure sign-in request; the only one is "ui_locales",
 * set to the app's current language.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Services;
using Belberel.Social.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AzureQueryParametersService : IAzureQueryParametersService
    {
        private readonly ILocalizationService localizationService;

        public AzureQueryParametersService(ILocalizationService localizationService)
        {
            this.localizationService = localizationService;
        }

        public IDictionary<string, string> GetExtraQueryParameters()
        {
            // A new dictionary is built on each call, so the language is read at call time and
            // callers may change the result.
            return new Dictionary<string, string> { ["ui_locales"] = this.localizationService.GetApplicationLanguage() };
        }
    }
}
