/*
 * Returns tile categories under JSON key "cs", writing a type name for each element but not for
 * the array itself.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetCategoriesResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "cs", TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public TileCategory[] Categories { get; set; }
    }
}
