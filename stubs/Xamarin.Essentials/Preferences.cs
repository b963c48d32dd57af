// Stand-in for Xamarin.Essentials.Preferences: typed values kept in memory for the app run. When
// ANDROID_APP_DATA names a directory (the app's data, which on a device survives a restart of the
// app), they are also kept there in preferences.json and read again by the next start.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly ConcurrentDictionary<string, object> values = Load();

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
            Save();
        }

        public static void Set(string key, bool value) { values[key] = value; Save(); }

        public static void Set(string key, int value) { values[key] = value; Save(); }

        private static T Read<T>(string key, T defaultValue)
            => values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;

        private static string FilePath
            => Environment.GetEnvironmentVariable("ANDROID_APP_DATA") is string dir && dir.Length > 0 ? Path.Combine(dir, "preferences.json") : null;

        private static ConcurrentDictionary<string, object> Load()
        {
            var loaded = new ConcurrentDictionary<string, object>();
            if (FilePath is string path && File.Exists(path))
                foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                    loaded[p.Name] = p.Value.ValueKind switch
                    {
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        JsonValueKind.Number => p.Value.GetInt32(),
                        _ => (object)p.Value.GetString(),
                    };
            return loaded;
        }

        private static void Save()
        {
            if (FilePath is not string path)
                return;
            lock (values)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values.ToDictionary(p => p.Key, p => p.Value)));
            }
        }
    }
}
