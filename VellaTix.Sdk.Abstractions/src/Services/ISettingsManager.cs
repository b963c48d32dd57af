/*
 * Settings lookup by string key, either untyped or generic with an optional fallback value, plus
 * setting several values from a dictionary.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISettingsManager
	{
		object GetSetting(string key);

		T GetSetting<T>(string key);
		
		T GetSetting<T>(string key, T defaultValue);

		void SetSettings(Dictionary<string, object> settings);
	}
}
