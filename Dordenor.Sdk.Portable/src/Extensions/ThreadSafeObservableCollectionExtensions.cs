/*
 * Removes every item matching a condition from a ThreadSafeObservableCollection, with one Remove
 * call per item.
 */
using Dordenor.Sdk.Abstractions.Data;
using System;
using System.Linq;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class ThreadSafeObservableCollectionExtensions
    {
        public static void RemoveAll<T>(this ThreadSafeObservableCollection<T> collection, Func<T, bool> condition)
        {
            // Matches are copied to a list first, so the collection is not modified while it is
            // being enumerated.
            foreach (var itemToRemove in collection.Where(condition).ToList())
            {
                collection.Remove(itemToRemove);
            }
        }
    }
}
