// Stand-in for Realm .NET (Realms): live lists, IRealmCollection and the collection helpers.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Realms
{
    public interface IRealmCollection<out T> : IReadOnlyList<T>, INotifyCollectionChanged, INotifyPropertyChanged { }

    /// <summary>The list behind a model's IList property: raises collection change events.</summary>
    public class RealmList<T> : ObservableCollection<T>, IRealmCollection<T>
    {
        public RealmList() { }

        public RealmList(IEnumerable<T> items) : base(items) { }
    }

    public static class CollectionExtensions
    {
        /// <summary>The list itself when it is live; otherwise a live copy of its items.</summary>
        public static IRealmCollection<T> AsRealmCollection<T>(this IList<T> list)
            => list as IRealmCollection<T> ?? new RealmList<T>(list);

        /// <summary>Copies the items of source into target (replacing its items unless skipDefaults keeps them for a null source).</summary>
        public static void PopulateCollection<T>(this ICollection<T> source, ICollection<T> target, bool update, bool skipDefaults)
        {
            if (target == null || ReferenceEquals(source, target))
                return;
            if (source == null)
            {
                if (!skipDefaults)
                    target.Clear();
                return;
            }
            var items = source.ToList();
            target.Clear();
            foreach (var item in items)
                target.Add(item);
        }
    }
}
