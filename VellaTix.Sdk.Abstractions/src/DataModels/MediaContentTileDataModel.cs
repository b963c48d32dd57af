/*
 * Holds a media content tile's text fields and optional age rating on top of the base tile model.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// TypeNameHandling.All on items makes Newtonsoft write and read $type names for this object's
    /// non-primitive member values.
    /// </summary>
    [JsonObject(ItemTypeNameHandling = TypeNameHandling.All)]
    public class MediaContentTileDataModel : BaseTileDataModel
    {
        public int? AgeRating { get; set; }

        public string Description { get; set; }

        public string OrginalTitle { get; set; }

        public string ShortDescription { get; set; }

        public string Title { get; set; }
    }
}
