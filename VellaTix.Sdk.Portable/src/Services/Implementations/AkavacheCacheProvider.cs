/*
 * Keeps SDK data models in an Akavache SQLite blob cache, giving each entry a composite key built
 * from a module class name, a caller key and an optional tile type. Each public operation starts a
 * stopwatch, turns caller keys into cache keys through GetCacheKey, runs one bulk or single
 * Akavache call, and then passes the stopwatch to LogBreadcrumb. LogBreadcrumb records a Sentry
 * breadcrumb for the operation and also writes to the log when it took over two seconds. Loads
 * accept a cancellation token, which ToTask passes on. Stores set an absolute expiry computed from
 * a relative TimeSpan. Dispose flushes and shuts down the shared SQLite cache and must run before
 * the process drops the provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Sentry;
using VellaTix.Sdk.Portable.Sentry.Data;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
	public class AkavacheCacheProvider : ICacheProvider, IDisposable
	{
		/// <summary>
		/// Logical database name that ISqLiteService turns into the on-disk path of the cache file.
		/// </summary>
		private const string DbFileName = "cache";

		private bool isDisposed;

		private readonly SQLitePersistentBlobCache persistentCache;
		private readonly ISentryClient sentryClient;

		/// <summary>
		/// The layout is Module.{class}.Key.{key}.Type.{type}. The type-filtered LoadAllAsync
		/// builds its own lowercase prefix and suffix from this same layout, so the two must change
		/// together.
		/// </summary>
		public static string CacheKeyFormat = "Module.{0}.Key.{1}.Type.{2}";

		public AkavacheCacheProvider(ISqLiteService sqLiteService, ISentryClient sentryClient)
		{
			var dbPath = sqLiteService.GetDbFilePath(DbFileName);
			persistentCache = new SQLitePersistentBlobCache(dbPath);
			this.sentryClient = sentryClient;
		}

		public async Task ClearAsync()
		{
			var sw = Stopwatch.StartNew();

			await persistentCache.InvalidateAll();

			LogBreadcrumb(sw, "cache.clear");
		}

		public async Task ClearExpiredAsync()
		{
			var sw = Stopwatch.StartNew();

			await persistentCache.Vacuum();

			LogBreadcrumb(sw, "cache.clear");
		}

		public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(
			CancellationToken cancellationToken = default)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			var sw = Stopwatch.StartNew();

			// TModuleCacheObject plays no part in this lookup; the result is whatever Akavache
			// returns for TDataModel.
			var r = await persistentCache.GetAllObjects<TDataModel>()
											.ToTask(cancellationToken)
											.ConfigureAwait(false);
			
			LogBreadcrumb(sw, "cache.load", r.Count());

			return r;
		}

		public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys,
			CancellationToken cancellationToken = default)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			var sw = Stopwatch.StartNew();

			// Duplicates are removed before mapping, so each cache key is requested once.
			keys = keys.Distinct().Select(k => GetCacheKey<TModuleCacheObject>(k));
			
			var results =  await BulkOperationsMixin.GetObjects<TDataModel>(persistentCache, keys, false)
												.ToTask(cancellationToken)
												.ConfigureAwait(false);
			
			LogBreadcrumb(sw, "cache.load", results.Count);
			

			return results.Select(c=>c.Value);
		}

		public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(
			string type, CancellationToken cancellationToken = default)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseTileDataModel
		{
			var sw = Stopwatch.StartNew();

			// Both sides are lowercased, so the type match ignores case. For example, "Tile" and a
			// key ending ".Type.tile" still match.
			type = type.ToLower();

			// Every key in the database is scanned and matched case-insensitively on this module's
			// prefix and on the exact type segment at the end of the key.
			var prefix = $"module.{typeof(TModuleCacheObject).Name.ToLower()}.key.";
			var suffix = $".type.{type}";
			// Scans every key in the database, so the cost grows with the whole cache and not just
			// with this module.
			var keys = (await persistentCache.GetAllKeys())
				.Distinct()
				.Where(k => k.ToLower().StartsWith(prefix) && k.ToLower().EndsWith(suffix));

			var results = await BulkOperationsMixin.GetObjects<TDataModel>(persistentCache, keys, false)
												.ToTask(cancellationToken)
												.ConfigureAwait(false);

			LogBreadcrumb(sw, "cache.load", results.Count);

			return results.Select(c => c.Value);
		}

		public async Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(
			IEnumerable<string> keys, string type, CancellationToken cancellationToken = default)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseTileDataModel
		{
			var sw = Stopwatch.StartNew();

			// Keys are mapped with the type segment. For example, key "42" and type "tile" under
			// class Foo become "Module.Foo.Key.42.Type.tile".
			keys = keys.Distinct().Select(k => GetCacheKey<TModuleCacheObject>(k, type));



			var results =  await BulkOperationsMixin.GetObjects<TDataModel>(persistentCache, keys, false)
												.ToTask(cancellationToken)
												.ConfigureAwait(false);
			
			LogBreadcrumb(sw, "cache.load", results.Count);

			return results.Select(c => c.Value);
		}

		public async Task<TDataModel> LoadAsync<TModuleCacheObject, TDataModel>(string key,
			CancellationToken cancellationToken = default)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel

		{
			var sw = Stopwatch.StartNew();

			key = GetCacheKey<TModuleCacheObject>(key);

			var r = await persistentCache.GetObject<TDataModel>(key)
											.Catch((KeyNotFoundException _) => Observable.Return<TDataModel>(default))
											.ToTask(cancellationToken)
											.ConfigureAwait(false);
			
			LogBreadcrumb(sw, "cache.load", affectedItems: 1);

			return r;
		}
		
		/// <summary>
		/// Invalidation is by data model type through Akavache, and the module type is not used.
		/// The returned 0 is not a count of removed entries.
		/// </summary>
		public async Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>()
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			var sw = Stopwatch.StartNew();

			await persistentCache.InvalidateAllObjects<TDataModel>();

			LogBreadcrumb(sw, "cache.clear");

			return 0;
		}

		public async Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			var sw = Stopwatch.StartNew();

			// Keys get no type segment here, so they only match entries stored without a type.
			keys = keys.Select(k => GetCacheKey<TModuleCacheObject>(k));

			await BulkOperationsMixin.InvalidateObjects<TDataModel>(persistentCache, keys);

			LogBreadcrumb(sw, "cache.clear");

			return 0;
		}

		public async Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys, string type)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseTileDataModel
		{
			var sw = Stopwatch.StartNew();

			keys = keys.Select(k => GetCacheKey<TModuleCacheObject>(k, type));

			await BulkOperationsMixin.InvalidateObjects<TDataModel>(persistentCache, keys);

			LogBreadcrumb(sw, "cache.clear");

			return 0;
		}

		public async Task<bool> RemoveAsync<TModuleCacheObject, TDataModel>(string key)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			var sw = Stopwatch.StartNew();

			key = GetCacheKey<TModuleCacheObject>(key);
			await persistentCache.InvalidateObject<TDataModel>(key);

			LogBreadcrumb(sw, "cache.clear");

			return true;
		}

		public async Task StoreAllAsync<TModuleCacheObject, TDataModel>(
			IEnumerable<KeyValuePair<string, TDataModel>> objs, TimeSpan expirationTime)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			// A null or empty sequence returns at once, so no breadcrumb is logged.
			if (objs?.Any() != true) return;

			var sw = Stopwatch.StartNew();

			objs = objs.Select(kvp =>
				new KeyValuePair<string, TDataModel>(GetCacheKey<TModuleCacheObject>(kvp.Key), kvp.Value));
            
			// The keys are mapped before building the dictionary. If two input keys map to the
			// same cache key, ToDictionary throws and nothing is stored.
			var dict = objs.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			// The relative lifetime becomes an absolute local time. For example, 10 minutes stored
			// now expires 10 minutes from now.
			var absoluteExpDate = DateTime.Now + expirationTime;

			await persistentCache.InsertAllObjects(dict, absoluteExpDate);

			LogBreadcrumb(sw, "cache.store", dict.Count);
		}

		public async Task StoreAllAsync<TModuleCacheObject, TDataModel>(
			IEnumerable<KeyValuePair<string, TDataModel>> objs, string type, TimeSpan expirationTime)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseTileDataModel
		{
			if (objs?.Any() != true) return;

			var sw = Stopwatch.StartNew();

			objs = objs.Select(kvp =>
				new KeyValuePair<string, TDataModel>(GetCacheKey<TModuleCacheObject>(kvp.Key, type), kvp.Value));

			var dict = objs.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			var absoluteExpDate = DateTime.Now + expirationTime;

			await persistentCache.InsertAllObjects(dict, absoluteExpDate);

			LogBreadcrumb(sw, "cache.store", dict.Count);
		}

		public async Task StoreAsync<TModuleCacheObject, TDataModel>(KeyValuePair<string, TDataModel> obj,
			TimeSpan expirationTime)
			where TModuleCacheObject : CacheObject, new()
			where TDataModel : BaseDataModel
		{
			// A null, empty or whitespace key skips the store silently.
			if (string.IsNullOrWhiteSpace(obj.Key)) return;

			var sw = Stopwatch.StartNew();

			var key = GetCacheKey<TModuleCacheObject>(obj.Key);
			var absoluteExpDate = DateTime.Now + expirationTime;

			await persistentCache.InsertObject(key, obj.Value, absoluteExpDate);

			LogBreadcrumb(sw, "cache.store", affectedItems: 1);
		}

		/// <summary>
		/// Empty defaults leave the key or type segment blank. For example,
		/// GetCacheKey&lt;Foo&gt;("42") gives "Module.Foo.Key.42.Type.".
		/// </summary>
		private string GetCacheKey<TModuleCacheObject>(string key = "", string type = "")
		{
			return string.Format(CacheKeyFormat, typeof(TModuleCacheObject).Name, key, type);
		}

		/// <summary>
		/// affectedItems defaults to -1 for operations that report no count. CallerMemberName fills
		/// methodName with the public method that called this.
		/// </summary>
		private void LogBreadcrumb(Stopwatch stopwatch, string category, int affectedItems = -1,
			[CallerMemberName] string methodName = null)
		{
			// The stopwatch stops here, so the logged duration covers only the awaited cache call
			// and not the breadcrumb work.
			stopwatch.Stop();

			// Only operations slower than 2000 ms go to the log. Every call, fast or slow, adds a
			// breadcrumb.
			if (stopwatch.ElapsedMilliseconds > 2000)
			{
				Logger.WriteLine(
					$"Long running cache operation. Computed {affectedItems} items in {stopwatch.ElapsedMilliseconds} ms. Method: {methodName}");
			}

			// Breadcrumb data values are strings, so the count and duration are formatted with
			// ToString.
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

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The isDisposed guard makes repeated Dispose calls no-ops.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (isDisposed) return;

			if (disposing)
			{
				// Flushing before Dispose writes out pending inserts while the connection is still
				// open. The call blocks on the task.
				persistentCache.Flush().Wait();
				persistentCache.Dispose();
				// Waiting on Shutdown blocks until Akavache has finished closing the database
				// after Dispose.
				persistentCache.Shutdown.Wait();
			}

			isDisposed = true;
		}

		#endregion
	}
}
