/*
 * Stores settings from a key-to-object dictionary and reads them untyped, typed, or typed with a
 * default.
 */
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ISettingsManager
    {
        object GetSetting(string key);
        T GetSetting<T>(string key);
        T GetSetting<T>(string key, T defaultValue);
        void SetSettings(Dictionary<string, object> settings);
    }
}
