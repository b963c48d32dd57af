using System;
using System.Collections.Generic;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.Portable.RealmDb
{
    /// <summary>
    /// The realm holding the live data the pages bind to (assets, page states).
    /// </summary>
    public interface ILiveDataDb
    {
        Realm GetRealm();

        /// <summary>
        /// Runs the changes in one write transaction.
        /// </summary>
        void Write(Action action);

        RealmItemPair<T> Find<T>(string id) where T : RealmObject;

        RealmItemPair<IList<T>> FindMany<T>(IEnumerable<string> ids) where T : RealmObject;

        RealmItemPair<IList<T>> FindMany<T>(IEnumerable<BaseTileArgs> args) where T : RealmObject;

        RealmItemPair<IList<T>> GetAll<T>() where T : RealmObject;

        /// <summary>
        /// The object stored under <paramref name="id"/>, added from <paramref name="create"/> when
        /// there is none.
        /// </summary>
        RealmItemPair<T> GetOrCreate<T>(string id, Func<T> create) where T : RealmObject;

        /// <summary>
        /// Changes the stored object in a write transaction; nothing happens when there is none.
        /// </summary>
        void Update<T>(string id, Action<T> update) where T : RealmObject;
    }
}
