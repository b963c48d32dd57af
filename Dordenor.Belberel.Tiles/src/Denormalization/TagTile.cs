/*
 * Tag with a name, codename, background and font colors, where the name is localized through
 * Translations.
 */
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class TagTile
    {
        private string name;
        public string Name
        {
            // Returns TranslationHelper's result for key Name with the raw stored name, not the
            // raw value itself.
            get { return TranslationHelper.Translate(Translations, "Name", name); }
            set { name = value; }
        }
        
        public string Codename { get; set; }
        public string BackgroundColor { get; set; }
        
        public string FontColor { get; set; }
        public TranslationDictionary Translations { get; set; }
    }
}
