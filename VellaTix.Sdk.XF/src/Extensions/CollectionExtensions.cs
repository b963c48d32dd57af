using System.Collections.Generic;
using Xamarin.Forms;

namespace VellaTix.Sdk.Portable.Extensions
{
    /// <summary>
    /// Adding several items at once to a collection that has no AddRange of its own (Realm lists,
    /// toolbar items, thread-safe observable collections), and reading a resource with a fallback.
    /// </summary>
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
        }

        public static void AddMany<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        public static object GetValueOrDefault(this ResourceDictionary resources, string key, object defaultValue)
        {
            return resources != null && resources.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
