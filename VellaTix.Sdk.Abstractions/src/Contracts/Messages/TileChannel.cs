using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Realm embedded channel record; JSON names are short keys, so renaming a property does not
    /// change its serialized form.
    /// </summary>
    public class TileChannel : EmbeddedObject
    {
        /// <summary>
        /// Channel Codename
        /// </summary>
        [JsonProperty("c")]
        [PreserveAttribute]
        [DoNotNotify]
        public string Codename { get; set; }

        /// <summary>
        /// Provider Unique Channel Identifier
        /// </summary>
        [JsonProperty("ti")]
        [PreserveAttribute]
        [DoNotNotify]
        public string TileId { get; set; }

        /// <summary>
        /// Id of TileSetting for this tile channel settings
        /// </summary>
        [JsonProperty("i")]
        [PreserveAttribute]
        [DoNotNotify]
        public int Id { get; set; }

        /// <summary>
        /// Channel title
        /// </summary>
        [JsonProperty("t")]
        [PreserveAttribute]
        [DoNotNotify]
        public string Title { get; set; }

        /// <summary>
        /// Channel logo Url
        /// </summary>
        [JsonProperty("lu")]
        [PreserveAttribute]
        [DoNotNotify]
        public string LogoUrl { get; set; }

        /// <summary>
        /// Channel logo Url on light background schemes
        /// </summary>
        [JsonProperty("luol")]
        [PreserveAttribute]
        [DoNotNotify]
        public string LogoUrlOnLight { get; set; }

        /// <summary>
        /// Channel logo Url on dark background schemes
        /// </summary>
        [JsonProperty("luod")]
        [PreserveAttribute]
        [DoNotNotify]
        public string LogoUrlOnDark { get; set; }

        /// <summary>
        /// Channel color primmary logo Url
        /// </summary>
        [JsonProperty("lcpu")]
        [PreserveAttribute]
        [DoNotNotify]
        public string LogoColorPrimaryUrl { get; set; }

        /// <summary>
        /// Channel logo for details (AndroidTv)
        /// </summary>
        [JsonProperty("lfd")]
        [PreserveAttribute]
        [DoNotNotify]
        public string LogoForDetails { get; set; }

        /// <summary>
        /// Channel logo Url
        /// </summary>
        [JsonProperty("latu")]
        [PreserveAttribute]
        [DoNotNotify]
        public string LogoAndroidTvUrl { get; set; }

        /// <summary>
        /// Channel number
        /// </summary>
        [JsonProperty("on")]
        [PreserveAttribute]
        [DoNotNotify]
        public int OrderNumber { get; set; }

        /// <summary>
        /// Channel is enabled
        /// </summary>
        [JsonProperty("ip")]
        [PreserveAttribute]
        [DoNotNotify]
        public bool IsPublished { get; set; }

        /// <summary>
        /// Realm needs a parameterless constructor; Preserve keeps it from being stripped by the
        /// linker.
        /// </summary>
        [PreserveAttribute]
        public TileChannel()
        {
        }

        /// <summary>
        /// Copy constructor, field by field. A null source gives an empty channel rather than
        /// throwing.
        /// </summary>
        public TileChannel(TileChannel tileChannel)
        {
            if (tileChannel == null)
            {
                return;
            }

            // A new property must be copied here as well, or copies silently lose it.
            Codename = tileChannel.Codename;
            TileId = tileChannel.TileId;
            Id = tileChannel.Id;
            Title = tileChannel.Title;
            LogoUrl = tileChannel.LogoUrl;
            LogoUrlOnLight = tileChannel.LogoUrlOnLight;
            LogoUrlOnDark = tileChannel.LogoUrlOnDark;
            LogoColorPrimaryUrl = tileChannel.LogoColorPrimaryUrl;
            LogoForDetails = tileChannel.LogoForDetails;
            LogoAndroidTvUrl = tileChannel.LogoAndroidTvUrl;
            OrderNumber = tileChannel.OrderNumber;
            IsPublished = tileChannel.IsPublished;
        }
    }
}
