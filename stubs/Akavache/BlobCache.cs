// Stand-in for Akavache (BlobCache, Registrations, BulkOperationsMixin, IBlobCache): only the
// members the SDK's cache providers call. Entries live in memory for the run.
using System;
using System.Collections.Generic;
using System.Reactive;

namespace Akavache
{
    /// <summary>The object cache the bulk helpers work on.</summary>
    public interface IBlobCache : IDisposable
    {
        IObservable<IDictionary<string, T>> GetObjects<T>(IEnumerable<string> keys);
        IObservable<Unit> InvalidateObjects<T>(IEnumerable<string> keys);
    }

    public static class BlobCache
    {
        /// <summary>Name given to <see cref="Registrations.Start"/>.</summary>
        public static string ApplicationName { get; set; }

        /// <summary>Nothing to prepare: the caches are created by their constructors.</summary>
        public static void EnsureInitialized()
        {
        }
    }

    public static class Registrations
    {
        public static void Start(string applicationName)
        {
            BlobCache.ApplicationName = applicationName;
        }
    }

    public static class BulkOperationsMixin
    {
        /// <summary>Found keys only; missing or expired keys are left out.</summary>
        public static IObservable<IDictionary<string, T>> GetObjects<T>(IBlobCache blobCache, IEnumerable<string> keys, bool noTypePrefix = false)
            => blobCache.GetObjects<T>(keys);

        public static IObservable<Unit> InvalidateObjects<T>(IBlobCache blobCache, IEnumerable<string> keys)
            => blobCache.InvalidateObjects<T>(keys);
    }
}
