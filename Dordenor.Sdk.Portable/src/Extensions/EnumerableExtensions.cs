/*
 * Static extension helpers over sequences: mapping a list into a typed list through an IMapper,
 * finding the zero-based position of the first match by equality or predicate, keeping one element
 * per key, dropping nulls, and refreshing tile progress. The methods share no state, and both
 * IndexOf helpers return -1 when nothing matches.
 */
using Dordenor.Sdk.Abstractions.Mapper;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Utils;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Passes the list's runtime type as the source type; the result is null if the mapper
        /// returns anything other than a List&lt;TDestination&gt;.
        /// </summary>
        public static List<TDestination> ProjectTo<TDestination>(this IList source, IMapper mapperService) where TDestination : class =>
            mapperService.Map(source.GetType(), typeof(List<TDestination>), source, true) as List<TDestination>;

        public static int IndexOf(this IEnumerable self, object obj)
        {
            int index = -1;

            IEnumerator enumerator = self.GetEnumerator();
            int currIndex = 0;
            while (enumerator.MoveNext())
            {
                // Static object.Equals lets two nulls match and never throws on a null element;
                // searching b in [a, b, b] yields 1.
                if (Equals(enumerator.Current, obj))
                {
                    index = currIndex;
                    break;
                }

                currIndex++;

            }

            return index;

        }

        public static int IndexOf<TSource>(
            this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            int index = -1;

            var currIndex = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    index = currIndex;
                    break;
                }

                currIndex++;
            }

            return index;
        }

        /// <summary>
        /// Groups by key and keeps each group's first element, in the order keys first appear; keys
        /// 1, 2, 1 keep the first and second items.
        /// </summary>
        public static IEnumerable<TSource> Distinct<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> predicate)
          => source.GroupBy(predicate).Select(g => g.FirstOrDefault());

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) where T : class
        {
            return source.Where(item => item != null);
        }

        /// <summary>
        /// Sets each tile's progress from its start and stop against the server clock.
        /// </summary>
        public static void UpdateProgress<T>(this IEnumerable<T> tiles) where T : ITileProgress, ITileTiming
        {
            // A null sequence is treated as empty, so the call does nothing instead of throwing.
            foreach (var tile in tiles ?? Enumerable.Empty<T>())
            {
                tile.ProgressSeconds = EpgUtil.GetProgressValue(tile.Start, tile.Stop);
            }
        }
    }
}
