/*
 * Formats strings by key, optionally with a data object. Also looks up and registers strings using
 * an assembly, a culture language and a strings directory.
 */
using System.Reflection;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IStringsService
	{
		string Format(string key);
		
		string Format(string key, object dynamicDataObject);
		
		string GetSimpleStringFromLanguage(string stringKey, Assembly assembly, string cultureInfoLanguage, string stringsAssemblyDir);
		
		void RegisterStrings(string key, Assembly assembly, string forceCultureInfoLanguage, string stringsAssemblyDir);
	}
}
