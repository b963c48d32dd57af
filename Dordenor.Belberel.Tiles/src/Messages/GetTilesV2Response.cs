/*
 * Returns the requested tiles plus per-user data keyed by string.
 */
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetTilesV2Response : ServiceResponse
    {
        [JsonProperty(PropertyName = "ts", TypeNameHandling = TypeNameHandling.None,
            ItemTypeNameHandling = TypeNameHandling.All)]
        public List<BaseTile> Tiles { get; set; }

        /// <summary>
        /// UserTileInfo maps strings to objects, so its values are untyped and serialize as
        /// whatever object they hold.
        /// </summary>
        public Dictionary<string, UserTileInfo> UserInfo { get; set; }
    }

    public class UserTileInfo : Dictionary<string, object>
    {
    }
}
