/*
 * Looks up Realm objects of type T by string primary keys, given either directly or taken from
 * each tile argument's Id.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Realms;

namespace VellaTix.Sdk.Portable.Extensions
{
    public static class RealmExtensions
    {
        public static IEnumerable<T> FindMany<T>(this Realm realm, IEnumerable<string> args) where T : RealmObject
        {
            // A null key list yields an empty sequence rather than throwing.
            return args?.Select(realm.Find<T>).WhereNotNull() ?? Enumerable.Empty<T>();
        }

        public static IEnumerable<T> FindMany<T>(this Realm realm, IEnumerable<BaseTileArgs> args) where T : RealmObject
        {
            return realm.FindMany<T>(args?.Select(x => x.Id));
        }

    }
}
