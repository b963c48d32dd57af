// Stand-in for Akavache.Sqlite3.SQLitePersistentBlobCache: a key/value object cache kept in memory
// for the run (the database path is only recorded). Each entry keeps the type it was inserted as
// and an absolute expiry; values are stored as JSON (the serializer settings registered in Splat,
// when there are any) so a read gives a copy, as from a database. Every call does its work at
// once and returns a completed observable; a missing or expired key signals KeyNotFoundException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Newtonsoft.Json;
using Splat;

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : IBlobCache
    {
        private sealed class Entry
        {
            public string Json;
            public Type Type;
            public DateTimeOffset? Expiration;
        }

        private readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        private readonly object gate = new object();

        /// <summary>
        /// The scheduler argument is ignored and no SQLite file is opened or created at that path,
        /// unlike Akavache, which keeps entries in that database across runs; here they last only
        /// as long as this instance.
        /// </summary>
        public SQLitePersistentBlobCache(string databaseFile, IScheduler scheduler = null)
        {
            DatabaseFile = databaseFile;
        }

        public string DatabaseFile { get; }

        /// <summary>
        /// This completes at once with no disposal behind it, whereas in Akavache it signals the
        /// end of the shutdown that Dispose starts.
        /// </summary>
        public IObservable<Unit> Shutdown => Observable.Return(Unit.Default);

        public IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null)
            => Run(() => Put(key, value, absoluteExpiration));

        public IObservable<Unit> InsertAllObjects<T>(IDictionary<string, T> keyValuePairs, DateTimeOffset? absoluteExpiration = null)
            => Run(() =>
            {
                foreach (var pair in keyValuePairs)
                    Put(pair.Key, pair.Value, absoluteExpiration);
            });

        public IObservable<T> GetObject<T>(string key)
        {
            lock (gate)
            {
                if (!TryGetLive(key, out var entry))
                    return Observable.Throw<T>(new KeyNotFoundException($"The given key '{key}' was not present in the cache."));
                return Observable.Return(Deserialize<T>(entry.Json));
            }
        }

        public IObservable<IDictionary<string, T>> GetObjects<T>(IEnumerable<string> keys)
        {
            lock (gate)
            {
                IDictionary<string, T> found = new Dictionary<string, T>();
                foreach (var key in keys)
                {
                    if (!found.ContainsKey(key) && TryGetLive(key, out var entry))
                        found[key] = Deserialize<T>(entry.Json);
                }
                return Observable.Return(found);
            }
        }

        /// <summary>Every live entry inserted as <typeparamref name="T"/>.</summary>
        public IObservable<IEnumerable<T>> GetAllObjects<T>()
        {
            lock (gate)
            {
                var now = DateTimeOffset.Now;
                var all = entries.Values.Where(e => e.Type == typeof(T) && !IsExpired(e, now))
                    .Select(e => Deserialize<T>(e.Json)).ToList();
                return Observable.Return<IEnumerable<T>>(all);
            }
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            lock (gate)
            {
                var now = DateTimeOffset.Now;
                var keys = entries.Where(e => !IsExpired(e.Value, now)).Select(e => e.Key).ToList();
                return Observable.Return<IEnumerable<string>>(keys);
            }
        }

        public IObservable<Unit> InvalidateObject<T>(string key)
            => Run(() => entries.Remove(key));

        public IObservable<Unit> InvalidateObjects<T>(IEnumerable<string> keys)
            => Run(() =>
            {
                foreach (var key in keys)
                    entries.Remove(key);
            });

        public IObservable<Unit> InvalidateAllObjects<T>()
            => Run(() =>
            {
                foreach (var key in entries.Where(e => e.Value.Type == typeof(T)).Select(e => e.Key).ToList())
                    entries.Remove(key);
            });

        public IObservable<Unit> InvalidateAll() => Run(() => entries.Clear());

        /// <summary>Drops the expired entries.</summary>
        public IObservable<Unit> Vacuum()
            => Run(() =>
            {
                var now = DateTimeOffset.Now;
                foreach (var key in entries.Where(e => IsExpired(e.Value, now)).Select(e => e.Key).ToList())
                    entries.Remove(key);
            });

        /// <summary>Writes are done when their call returns, so there is nothing left to flush.</summary>
        public IObservable<Unit> Flush() => Observable.Return(Unit.Default);

        /// <summary>
        /// Disposing does nothing here, so the cache keeps working afterwards, unlike Akavache,
        /// which closes its database connection on disposal.
        /// </summary>
        public void Dispose()
        {
        }

        private void Put<T>(string key, T value, DateTimeOffset? absoluteExpiration)
        {
            entries[key] = new Entry
            {
                Json = JsonConvert.SerializeObject(value, typeof(T), Settings),
                Type = typeof(T),
                Expiration = absoluteExpiration,
            };
        }

        private bool TryGetLive(string key, out Entry entry)
            => entries.TryGetValue(key, out entry) && !IsExpired(entry, DateTimeOffset.Now);

        private static bool IsExpired(Entry entry, DateTimeOffset now)
            => entry.Expiration.HasValue && entry.Expiration.Value <= now;

        private static T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, Settings);

        private static JsonSerializerSettings Settings
            => Locator.Current.GetService<JsonSerializerSettings>() ?? new JsonSerializerSettings();

        private IObservable<Unit> Run(Action work)
        {
            try
            {
                lock (gate)
                    work();
                return Observable.Return(Unit.Default);
            }
            catch (Exception ex)
            {
                return Observable.Throw<Unit>(ex);
            }
        }
    }
}
