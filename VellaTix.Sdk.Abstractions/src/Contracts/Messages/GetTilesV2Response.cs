/*
 * Response with tiles as Realm objects, plus per-tile user data keyed by string.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTilesV2Response : ServiceResponse
    {
        public Dictionary<string, UserTileInfo> UserInfo { get; set; }

        /// <summary>
        /// Each item carries its type name, so every element deserializes into its concrete Realm
        /// model class even though the property is typed as RealmObject.
        /// </summary>
        [JsonProperty(PropertyName = "ts", TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public IEnumerable<RealmObject> Tiles { get; set; }

    }

    /// <summary>
    /// A Dictionary subclass with no members of its own, so it serializes as a plain JSON object.
    /// Its object-typed values come back as primitives or JSON tokens.
    /// </summary>
    public class UserTileInfo : Dictionary<string, object>
    {
    }
}
