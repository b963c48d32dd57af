/*
 * Changes and reads the app language and culture; ForceCultureInfo returns a culture for a .NET
 * language string.
 */
using System.Globalization;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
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
