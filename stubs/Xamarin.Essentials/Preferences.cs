// Stand-in for Xamarin.Essentials.Preferences: typed values kept in memory for the app run.
using System.Collections.Concurrent;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

        public static string Get(string key, string defaultValue) => Read(key, defaultValue);

        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue);

        public static int Get(string key, int defaultValue) => Read(key, defaultValue);

        /// <summary>A null value removes the key.</summary>
        public static void Set(string key, string value)
        {
            if (value == null)
                values.TryRemove(key, out _);
            else
                values[key] = value;
        }

        public static void Set(string key, bool value) => values[key] = value;

        public static void Set(string key, int value) => values[key] = value;

        private static T Read<T>(string key, T defaultValue)
            => values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
    }
}
