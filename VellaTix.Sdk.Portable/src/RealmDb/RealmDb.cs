/*
 * Opens Realm instances on one file per subclass, taking the path from the SQLite service when one
 * is given. Reads return a RealmItemPair that holds the instance together with the found objects,
 * because Realm objects stay tied to the instance they came from. Write and Update dispose their
 * instance themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.Portable.RealmDb
{
    /// <summary>
    /// One realm file of the app: each call opens an instance on it; pairs hand the instance to
    /// the caller with the objects read from it.
    /// </summary>
    public abstract class RealmDb : IRealmDbProvider
    {
        private readonly RealmConfiguration configuration;

        protected RealmDb(string fileName, ISqLiteService sqLiteService = null)
        {
            // Without a service, or when the service returns null, the bare file name is used as
            // the path.
            DbPath = sqLiteService?.GetDbFilePath(fileName) ?? fileName;
            configuration = new RealmConfiguration(DbPath);
        }

        public string DbPath { get; }

        /// <summary>
        /// Opens a new instance on every call, and the caller owns it.
        /// </summary>
        public Realm GetRealm() => Realm.GetInstance(configuration);

        public RealmItemPair<T> Find<T>(string id) where T : RealmObject
        {
            var realm = GetRealm();
            // A null id skips the lookup, but the realm is still opened and handed over with a
            // null item.
            return new RealmItemPair<T>(realm, id == null ? null : realm.Find<T>(id));
        }

        public RealmItemPair<IList<T>> FindMany<T>(IEnumerable<string> ids) where T : RealmObject
        {
            var realm = GetRealm();
            // ToList copies the results into a list, though each object is still a live object of
            // the returned realm.
            return new RealmItemPair<IList<T>>(realm, realm.FindMany<T>(ids).ToList());
        }

        public RealmItemPair<IList<T>> FindMany<T>(IEnumerable<BaseTileArgs> args) where T : RealmObject
        {
            var realm = GetRealm();
            return new RealmItemPair<IList<T>>(realm, realm.FindMany<T>(args).ToList());
        }

        public RealmItemPair<IList<T>> GetAll<T>() where T : RealmObject
        {
            var realm = GetRealm();
            return new RealmItemPair<IList<T>>(realm, realm.All<T>().ToList());
        }

        public void Write(Action action)
        {
            using (var realm = GetRealm())
            {
                realm.Write(action);
            }
        }

        public RealmItemPair<T> GetOrCreate<T>(string id, Func<T> create) where T : RealmObject
        {
            var realm = GetRealm();
            var item = realm.Find<T>(id);
            if (item == null)
            {
                // create runs only when no object has the id. It runs inside a write transaction,
                // and item becomes the managed object that Add returns.
                realm.Write(() => item = realm.Add(create()));
            }

            return new RealmItemPair<T>(realm, item);
        }

        public void Update<T>(string id, Action<T> update) where T : RealmObject
        {
            using (var realm = GetRealm())
            {
                // A null id or a missing object writes nothing and raises no error.
                var item = id == null ? null : realm.Find<T>(id);
                if (item != null)
                {
                    realm.Write(() => update(item));
                }
            }
        }
    }

    /// <summary>
    /// The realm of the live data the pages bind to.
    /// </summary>
    public class LiveDataDb : RealmDb, ILiveDataDb
    {
        public LiveDataDb(ISqLiteService sqLiteService = null) : base("livedata.realm", sqLiteService)
        {
        }
    }

    /// <summary>
    /// The realm of the backend answers the repositories keep.
    /// </summary>
    public class TilesDtoDb : RealmDb, ITilesDtoDb
    {
        public TilesDtoDb(ISqLiteService sqLiteService = null) : base("tilesdto.realm", sqLiteService)
        {
        }
    }
}
