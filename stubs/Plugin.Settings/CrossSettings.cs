// Stand-in for Xam.Plugins.Settings (Plugin.Settings.CrossSettings, Abstractions.ISettings): the
// typed get/set the services call. As on Android, the default file (no file name) is the app's
// default shared preferences, the store Xamarin.Essentials.Preferences reads and writes too; other
// file names are kept in memory for the run, one store each.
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
        {
            if (fileName == null)
                return defaultValue switch
                {
                    string text => (T)(object)Xamarin.Essentials.Preferences.Get(key, text),
                    int number => (T)(object)Xamarin.Essentials.Preferences.Get(key, number),
                    bool flag => (T)(object)Xamarin.Essentials.Preferences.Get(key, flag),
                    _ => (T)(object)Xamarin.Essentials.Preferences.Get(key, (string)(object)defaultValue),
                };
            return values.TryGetValue((fileName, key), out var value) && value is T typed ? typed : defaultValue;
        }

        private bool Set(string key, object value, string fileName)
        {
            if (fileName == null)
            {
                switch (value)
                {
                    case int number: Xamarin.Essentials.Preferences.Set(key, number); break;
                    case bool flag: Xamarin.Essentials.Preferences.Set(key, flag); break;
                    default: Xamarin.Essentials.Preferences.Set(key, (string)value); break;
                }
                return true;
            }
            values[(fileName, key)] = value;
            return true;
        }
    }
}
