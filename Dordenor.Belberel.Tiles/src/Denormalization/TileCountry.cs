/*
 * Country with id, codename and a name localized through Translations.
 */
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class TileCountry
    {
        [JsonProperty(PropertyName = "i")]
        public int Id { get; set; }
        
        [JsonProperty(PropertyName = "c")]
        public string Codename { get; set; }

        private string name;
        [JsonProperty(PropertyName = "n")]
        public string Name
        {
            get
            {
                return TranslationHelper.Translate(Translations, "Name", name);
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Has no JsonProperty, so Newtonsoft writes it under its own name Translations, unlike the
        /// short keys i, c and n above.
        /// </summary>
        public TranslationDictionary Translations { get; set; }
    }
}
