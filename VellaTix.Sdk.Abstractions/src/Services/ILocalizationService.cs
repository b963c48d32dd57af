/*
 * Changes the app language asynchronously and returns CultureInfo for the current culture, the
 * application culture or a forced language.
 */
using System.Globalization;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ILocalizationService
    {
        Task ChangeAppLanguageAsync(string language);
        CultureInfo GetCurrentCultureInfo();
        CultureInfo ForceCultureInfo(string netLanguage);
        CultureInfo GetApplicationCultureInfo();
        string GetApplicationLanguage();
    }
}
