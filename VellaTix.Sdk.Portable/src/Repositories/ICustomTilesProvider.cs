/*
 * Lets custom tile types be stored in and read from a Realm, and keeps a serialization type map
 * and a schema type list that can be updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories
{
    public interface ICustomTilesProvider
    {
        /// <summary>
        /// Takes the target realm and an update flag, and returns a bool for the add.
        /// </summary>
        bool AddToRealm(IBaseTileDto tile, Realm realm, bool update);

        /// <summary>
        /// Follows the bool-plus-out pattern: the bool is the result, and the found objects come
        /// back through realmObjects for a group of string type ids under one string key.
        /// </summary>
        bool GetFromRealm(IGrouping<string, string> groupingTypeIds, Realm realm, out IEnumerable<RealmObject> realmObjects);

        void UpdateSerializationTypesMap(Dictionary<string, string> tilesDict);

        void UpdateSchema(List<Type> schema);
    }
}
