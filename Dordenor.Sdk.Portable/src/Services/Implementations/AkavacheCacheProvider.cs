/*
 * Stores module data models in one SQLite-backed Akavache blob cache and records each cache
 * operation as a timed breadcrumb. Every keyed operation builds its storage key through
 * GetCacheKey from the module type's name, the caller's key and an optional type part, so entries
 * are split by module and type. Each operation that runs starts a stopwatch, awaits the cache
 * call, then hands the stopwatch to LogBreadcrumb, which stops it and records item count, caller
 * name and elapsed milliseconds. The cache file path is resolved once in the constructor, and
 * Dispose flushes pending writes before releasing the cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3;
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Portable.Data;
using Dordenor.Sdk.Portable.Sentry.Data;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// <see cref="ICacheProvider"/> implementation wrapping the
    /// <see cref="SQLitePersistentBlobCache"/> class of the Akavache library.
    /// </summary>
    public class AkavacheCacheProvider : ICacheProvider, IDisposable
    {
        /// <summary>
        /// Applied to cache entries of all modules / instances.
        /// </summary>
        public static string CacheKeyFormat = "Module.{0}.Key.{1}.Type.{2}";

        /// <summary>
        /// SQLite cache file name.
        /// </summary>
        private const string DbFileName = "cache";

        /// <summary>
        /// Makes Dispose(bool) run its flush and dispose steps only on the first call.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Persistent cache.
        /// </summary>
        private readonly SQLitePersistentBlobCache persistentCache;

        /// <summary>
        /// Event reporter.
        /// </summary>
        private readonly ISentryClient sentryClient;

        /// <summary>
        /// Cache entry creator.
        /// </summary>
        private string GetCacheKey<TModuleCacheObject>(string key = "", string type = "")
            => string.Format(CacheKeyFormat, typeof(TModuleCacheObject).Name, key, type);

        /// <summary>
        /// Leaves a new <see cref="Breadcrumb"/> in the reporter.
        /// </summary>
        /// <param name="stopwatch">To record time il cache operation.</param>
        /// <param name="category">Typically used as a filter.</param>
        /// <param name="affectedItems">No. of entries stored / loaded / removed.</param>
        /// <param name="methodName">Calling method.</param>
        private void LogBreadcrumb(Stopwatch stopwatch, string category, int affectedItems = -1, [CallerMemberName] string methodName = null)
        {
            // Stopping here makes the recorded duration cover the cache call and not the
            // breadcrumb work; affectedItems stays -1 when a caller passes no count, so ClearAsync
            // records "-1".
            stopwatch.Stop();

            // methodName is supplied by the compiler through CallerMemberName, so a call from
            // LoadAsync records "LoadAsync" without the caller passing it.
            sentryClient.AddTrail(new Breadcrumb(category)
            {
                Level = BreadcrumbLevel.Info,
                Data = new Dictionary<string, string>
                {
                    {"items_no", affectedItems.ToString()},
                    {"caller_method", methodName},
                    {"duration", stopwatch.ElapsedMilliseconds.ToString()}
                }
            });
        }

        /// <inheritdoc cref="ICacheProvider(ISqLiteService)"/>
        public AkavacheCacheProvider(ISqLiteService sqLiteService, ISentryClient sentryClient)
        {
            // The service turns the fixed name "cache" into the full database path, so every
            // instance opens the same file.
            string filePath = sqLiteService.GetDbFilePath(DbFileName);

            persistentCache = new SQLitePersistentBlobCache(filePath);
            this.sentryClient = sentryClient;
        }

        /// <inheritdoc cref="ICacheProvider.ClearAsync()"/>
        public async Task ClearAsync()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // InvalidateAll empties the whole file, including entries of every module and data
            // model type, not just keys this provider formatted.
            await persistentCache.InvalidateAll();

            LogBreadcrumb(stopwatch, "cache.clear");
        }

        /// <inheritdoc cref="ICacheProvider.ClearExpiredAsync()"/>
        public async Task ClearExpiredAsync()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Vacuum drops expired entries; it is logged under the same "cache.clear" category as
            // ClearAsync, so only caller_method tells the two apart.
            await persistentCache.Vacuum();

            LogBreadcrumb(stopwatch, "cache.clear");
        }

        /// <inheritdoc cref="ICacheProvider.LoadAllAsync{TModuleCacheObject, TDataModel}()"/>
        public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>()
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Akavache selects these objects by data model type alone; TModuleCacheObject plays no
            // part, so matching entries written by other modules are returned too.
            IEnumerable<TDataModel> entries = await persistentCache.GetAllObjects<TDataModel>();

            LogBreadcrumb(stopwatch, "cache.load", entries.Count());

            return entries;
        }

        /// <inheritdoc cref="ICacheProvider.LoadAllAsync{TModuleCacheObject, TDataModel}(IEnumerable{string})"/>
        public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Distinct runs before formatting so repeated keys are fetched once; the Select is
            // lazy and runs when GetObjects enumerates it, and with an empty type part key "42" of
            // module UserCache becomes "Module.UserCache.Key.42.Type.".
            keys = keys.Distinct().Select(CreateCacheKey<TModuleCacheObject, TDataModel>);

            // The count logged below is of entries returned, which can be fewer than the keys
            // requested.
            IDictionary<string, TDataModel> entries = await persistentCache.GetObjects<TDataModel>(keys);

            LogBreadcrumb(stopwatch, "cache.load", entries.Count());

            return entries.Select(c => c.Value);
        }

        /// <inheritdoc cref="ICacheProvider.LoadAllAsync{TModuleCacheObject, TDataModel}(string)"/>
        public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(string type) where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseTileDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            type = type.ToLower();

            // Matches stored keys of this module whose type part equals the lowered type,
            // ignoring case. Any key part in between is accepted.
            string[] parts = GetCacheKey<TModuleCacheObject>("\u0000", type).ToLower().Split('\u0000');

            // GetAllKeys reads every key in the cache, so cost grows with the whole cache. For
            // module TileCache and type "Map", parts are "module.tilecache.key." and ".type.map",
            // so "Module.TileCache.Key.7.Type.Map" matches and "...Type.Mapx" does not; the length
            // check stops a short key from satisfying prefix and suffix with overlapping
            // characters.
            IEnumerable<string> keys = (await persistentCache.GetAllKeys())
                .Distinct().Where(k => k.Length >= parts[0].Length + parts[1].Length
                    && k.ToLower().StartsWith(parts[0], StringComparison.Ordinal)
                    && k.ToLower().EndsWith(parts[1], StringComparison.Ordinal));

            // The filtered key sequence is lazy and is evaluated while GetObjects enumerates it.
            IDictionary<string, TDataModel> entries = await persistentCache.GetObjects<TDataModel>(keys);

            LogBreadcrumb(stopwatch, "cache.load", entries.Count());

            return entries.Select(c => c.Value);
        }

        /// <inheritdoc cref="ICacheProvider.LoadAllAsync{TModuleCacheObject, TDataModel}(IEnumerable{string}, string)"/>
        public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys, string type)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseTileDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Unlike the type-only overload, type is used as given with no lowering, so it must
            // match the case used by the typed StoreAllAsync.
            keys = keys.Distinct().Select(k => GetCacheKey<TModuleCacheObject>(k, type));

            IDictionary<string, TDataModel> entries = await persistentCache.GetObjects<TDataModel>(keys);

            LogBreadcrumb(stopwatch, "cache.load", entries.Count());

            return entries.Select(c => c.Value);
        }

        /// <inheritdoc cref="ICacheProvider.LoadAsync{TModuleCacheObject, TDataModel}(string)"/>
        public async Task<TDataModel> LoadAsync<TModuleCacheObject, TDataModel>(string key)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            key = GetCacheKey<TModuleCacheObject>(key);

            // Catch turns any failed lookup, such as an absent or expired key, into a null result
            // instead of an exception; the breadcrumb below still reports 1 item.
            TDataModel result = await persistentCache.GetObject<TDataModel>(key).Catch(Observable.Return<TDataModel>(null));

            LogBreadcrumb(stopwatch, "cache.load", 1);

            return result;
        }

        /// <inheritdoc cref="ICacheProvider.RemoveAllAsync{TModuleCacheObject, TDataModel}()"/>
        public async Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>() where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Removal is by data model type alone, so entries of that type written under other
            // modules are removed too.
            await persistentCache.InvalidateAllObjects<TDataModel>();

            LogBreadcrumb(stopwatch, "cache.clear");

            // The returned count is 0 whatever was removed, here and in the other RemoveAllAsync
            // overloads.
            return 0;
        }

        /// <inheritdoc cref="ICacheProvider.RemoveAllAsync{TModuleCacheObject, TDataModel}(IEnumerable{string})"/>
        public async Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys) where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Keys get an empty type part, so entries stored through the typed StoreAllAsync are
            // not reached by this overload.
            keys = keys.Select(CreateRemovalCacheKey<TModuleCacheObject, TDataModel>);

            await persistentCache.InvalidateObjects<TDataModel>(keys);

            LogBreadcrumb(stopwatch, "cache.clear");

            return 0;
        }

        /// <inheritdoc cref="ICacheProvider.RemoveAllAsync{TModuleCacheObject, TDataModel}(IEnumerable{string}, string)"/>
        public async Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys, string type)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseTileDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Formats keys exactly as the typed StoreAllAsync does, so the same key and type
            // remove what that call stored.
            keys = keys.Select(k => GetCacheKey<TModuleCacheObject>(k, type));

            await persistentCache.InvalidateObjects<TDataModel>(keys);

            LogBreadcrumb(stopwatch, "cache.clear");

            return 0;
        }

        /// <inheritdoc cref="ICacheProvider.RemoveAsync{TModuleCacheObject, TDataModel}(string)"/>
        public async Task<bool> RemoveAsync<TModuleCacheObject, TDataModel>(string key) where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            key = GetCacheKey<TModuleCacheObject>(key);

            await persistentCache.InvalidateObject<TDataModel>(key);

            LogBreadcrumb(stopwatch, "cache.clear");

            // Returns true without checking whether the key existed.
            return true;
        }

        /// <inheritdoc cref="ICacheProvider.StoreAllAsync{TModuleCacheObject, TDataModel}(IEnumerable{KeyValuePair{string, TDataModel}}, TimeSpan)"/>
        public async Task StoreAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<KeyValuePair<string, TDataModel>> objs, TimeSpan expirationTime)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
        {
            // A null or empty sequence skips the whole operation, including the breadcrumb.
            if (objs?.Any() ?? false)
            {
                Stopwatch stopwatch = Stopwatch.StartNew();

                // ToDictionary throws on duplicate formatted keys, e.g. two pairs with key "5" in
                // one call.
                Dictionary<string, TDataModel> entries = objs.Select(CreateCacheEntry<TModuleCacheObject, TDataModel>)
                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                // One expiry time, from local time, is shared by every entry in this batch.
                DateTime expiryTime = DateTime.Now + expirationTime;

                await persistentCache.InsertAllObjects(entries, expiryTime);

                // Count() enumerates objs again, so the logged number is the input count, not a
                // count confirmed by the cache.
                LogBreadcrumb(stopwatch, "cache.store", objs.Count());
            }
        }

        /// <inheritdoc cref="ICacheProvider.StoreAllAsync{TModuleCacheObject, TDataModel}(IEnumerable{KeyValuePair{string, TDataModel}}, string, TimeSpan)"/>
        public async Task StoreAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<KeyValuePair<string, TDataModel>> objs,
            string type, TimeSpan expirationTime) where TModuleCacheObject : CacheObject, new() where TDataModel : BaseTileDataModel
        {
            if (objs?.Any() ?? false)
            {
                Stopwatch stopwatch = Stopwatch.StartNew();

                Dictionary<string, TDataModel> entries = objs.Select(kvp =>
                        new KeyValuePair<string, TDataModel>(GetCacheKey<TModuleCacheObject>(kvp.Key, type), kvp.Value))
                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                // As in the untyped overload, all entries share one local-time expiry.
                DateTime expiryTime = DateTime.Now + expirationTime;

                await persistentCache.InsertAllObjects(entries, expiryTime);

                LogBreadcrumb(stopwatch, "cache.store", objs.Count());
            }
        }

        /// <inheritdoc cref="ICacheProvider.StoreAsync{TModuleCacheObject, TDataModel}(KeyValuePair{string, TDataModel}, TimeSpan)"/>
        public async Task StoreAsync<TModuleCacheObject, TDataModel>(KeyValuePair<string, TDataModel> obj, TimeSpan expirationTime)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
        {
            // A null, empty or whitespace key makes the call a silent no-op.
            if (!string.IsNullOrWhiteSpace(obj.Key))
            {
                Stopwatch stopwatch = Stopwatch.StartNew();

                string key = GetCacheKey<TModuleCacheObject>(obj.Key);

                // Stored with an empty type part, which is the form LoadAsync and RemoveAsync look
                // up.
                await persistentCache.InsertObject(key, obj.Value, DateTime.Now + expirationTime);

                LogBreadcrumb(stopwatch, "cache.store", 1);
            }
        }

        /// <inheritdoc cref="IDisposable.Dispose()"/>
        public void Dispose()
        {
            // Standard dispose pattern; the shared Dispose(bool) holds the actual cleanup.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc cref="Dispose(bool)"/>
        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Waiting for Flush lets pending writes reach the file before Dispose closes the
                // cache; the Wait blocks the calling thread.
                persistentCache?.Flush().Wait();
                persistentCache?.Dispose();
            }

            // Set even when disposing is false, so any later call returns immediately.
            isDisposed = true;
        }

        /// <inheritdoc cref="AkavacheCacheProvider.GetCacheKey{TModuleCacheObject}(string, string)"/>
        private string CreateCacheKey<TModuleCacheObject, TDataModel>(string k) 
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
            => GetCacheKey<TModuleCacheObject>(k);

        /// <inheritdoc cref="AkavacheCacheProvider.GetCacheKey{TModuleCacheObject}(string, string)"/>
        private string CreateRemovalCacheKey<TModuleCacheObject, TDataModel>(string k)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
            => GetCacheKey<TModuleCacheObject>(k);

        /// <inheritdoc cref="AkavacheCacheProvider.GetCacheKey{TModuleCacheObject}(string, string)"/>
        private KeyValuePair<string, TDataModel> CreateCacheEntry<TModuleCacheObject, TDataModel>(KeyValuePair<string, TDataModel> kvp)
            where TModuleCacheObject : CacheObject, new() where TDataModel : BaseDataModel
            => new KeyValuePair<string, TDataModel>(GetCacheKey<TModuleCacheObject>(kvp.Key), kvp.Value);
    }
}
