// Stand-in for Xam.Plugins.Settings (Plugin.Settings.CrossSettings, Abstractions.ISettings): the
// typed get/set the services call. Values are kept in memory for the run, one store per file name.
using System.Collections.Concurrent;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        int GetValueOrDefault(string key, int defaultValue, string fileName = null);
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        bool AddOrUpdateValue(string key, int value, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new MemorySettings();
    }

    internal sealed class MemorySettings : ISettings
    {
        private readonly ConcurrentDictionary<(string File, string Key), object> values =
            new ConcurrentDictionary<(string File, string Key), object>();

        public string GetValueOrDefault(string key, string defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public int GetValueOrDefault(string key, int defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, string value, string fileName = null) => Set(key, value, fileName);
        public bool AddOrUpdateValue(string key, int value, string fileName = null) => Set(key, value, fileName);
        public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Set(key, value, fileName);

        private T Get<T>(string key, T defaultValue, string fileName)
            => values.TryGetValue((fileName ?? string.Empty, key), out var value) && value is T typed ? typed : defaultValue;

        private bool Set(string key, object value, string fileName)
        {
            values[(fileName ?? string.Empty, key)] = value;
            return true;
        }
    }
}
