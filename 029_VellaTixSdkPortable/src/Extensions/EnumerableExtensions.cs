using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Utils;

namespace VellaTix.Sdk.Portable.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) where T : class
        {
            return source.Where(item => item != null);
        }

        /// <summary>
        /// The first element of each key, in source order.
        /// </summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return source.DistinctBy(keySelector);
        }

        /// <summary>
        /// Sets each tile's progress from its start and stop against the server clock.
        /// </summary>
        public static void UpdateProgress<T>(this IEnumerable<T> tiles) where T : ITileProgress, ITileTiming
        {
            foreach (var tile in tiles ?? Enumerable.Empty<T>())
            {
                tile.ProgressSeconds = EpgUtil.GetProgressValue(tile.Start, tile.Stop);
            }
        }
    }
}
