/*
 * Read-only dictionary contract extended with a settable indexer, Clear, and per-key lock and
 * unlock operations.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    public interface ILocalCache<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        void LockKey(TKey key);
        void UnlockAll();
        void UnlockKey(TKey key);
        void Clear();
        new TValue this[TKey key] { get; set; }
    }
}
