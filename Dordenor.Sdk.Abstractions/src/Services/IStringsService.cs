/*
 * Formats strings by key, optionally with a data object, and registers or reads strings from an
 * assembly for a culture and directory.
 */
using System.Reflection;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IStringsService
    {
        string Format(string key);

        string Format(string key, object dynamicDataObject);

        string GetSimpleStringFromLanguage(string stringKey, Assembly assembly, string cultureInfoLanguage, string stringsAssemblyDir);

        void RegisterStrings(string key, Assembly assembly, string forceCultureInfoLanguage, string stringsAssemblyDir);
    }
}
