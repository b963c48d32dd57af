// Stand-in for Xam.Plugins.Settings (Plugin.Settings.CrossSettings, Abstractions.ISettings): the
// text get/set the services call. As on Android, the settings are the app's default shared
// preferences, the store Xamarin.Essentials.Preferences reads and writes too.
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new PreferencesSettings();
    }

    internal sealed class PreferencesSettings : ISettings
    {
        public string GetValueOrDefault(string key, string defaultValue) => Xamarin.Essentials.Preferences.Get(key, defaultValue);

        public bool AddOrUpdateValue(string key, string value)
        {
            Xamarin.Essentials.Preferences.Set(key, value);
            return true;
        }
    }
}
