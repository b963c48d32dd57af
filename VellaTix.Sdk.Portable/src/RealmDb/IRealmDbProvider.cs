/*
 * Gives the database file path and hands out Realm instances.
 */
using Realms;

namespace VellaTix.Sdk.Portable.RealmDb
{
    public interface IRealmDbProvider
    {
        string DbPath { get; }

        Realm GetRealm();
    }
}
