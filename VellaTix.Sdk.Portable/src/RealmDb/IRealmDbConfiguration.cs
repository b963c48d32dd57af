/*
 * Holds the settable RealmConfiguration for the Realm database.
 */
using Realms;

namespace VellaTix.Sdk.Portable.RealmDb
{
    public interface IRealmDbConfiguration
    {
        RealmConfiguration RealmConfiguration { get; set; }
    }
}
