using System;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// An item read from a realm, together with that realm: the item stays usable while the pair
    /// is alive; disposing the pair disposes the realm.
    /// </summary>
    public class RealmItemPair<T> : IDisposable
    {
        public RealmItemPair(Realm realm, T item)
        {
            Realm = realm;
            Item = item;
        }

        public Realm Realm { get; }

        public T Item { get; }

        public void Deconstruct(out Realm realm, out T item)
        {
            realm = Realm;
            item = Item;
        }

        public void Dispose()
        {
            Realm?.Dispose();
        }
    }
}
