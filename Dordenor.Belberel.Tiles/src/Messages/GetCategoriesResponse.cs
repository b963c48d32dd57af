/*
 * Returns the categories found for a category request.
 */
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetCategoriesResponse : ServiceResponse
    {
        /// <summary>
        /// The array itself gets no $type, but each element does, so TileCategory subclasses
        /// round-trip.
        /// </summary>
        [JsonProperty(PropertyName = "cs", TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public TileCategory[] Categories { get; set; }
    }
}
