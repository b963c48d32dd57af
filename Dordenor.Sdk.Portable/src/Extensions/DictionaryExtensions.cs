/*
 * Dictionary helpers: Extend merges a second dictionary into the first in place and returns the
 * first, and AsDictionary yields a concrete Dictionary, copying only when needed.
 */
using Dordenor.Modules.Mobile.Logging;
using System.Collections.Generic;
using System.Linq;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Extends first dict with second and returns it. Persists first dict.
        /// </summary>
        public static Dictionary<K,V> Extend<K, V>(this Dictionary<K, V> firstDict, Dictionary<K, V> secondDict)
        {
            Contract.Requires<System.ArgumentNullException>(secondDict != null, "SecondDict can't be null!");

            foreach (var keyValuePair in secondDict)
            {
                // Indexer assignment overwrites, so on duplicate keys the second dictionary wins;
                // for example, {a:1} extended with {a:2} gives {a:2}.
                firstDict[keyValuePair.Key] = keyValuePair.Value;
            }

            return firstDict;
        }

        /// <summary>
        /// Returns the same instance when it already is a Dictionary; otherwise it builds a new
        /// copy.
        /// </summary>
        public static Dictionary<TKey, TValue> AsDictionary<TKey, TValue>(this IDictionary<TKey, TValue> dict) => 
            dict as Dictionary<TKey, TValue> ?? dict.ToDictionary(d => d.Key, d => d.Value);
    }
}
