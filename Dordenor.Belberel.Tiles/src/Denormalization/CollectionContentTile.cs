/*
 * Entry in a collection with id, codename, tile id, order number and a title localized through its
 * Translations.
 */
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class CollectionContentTile
    {
        public int Id { get; set; }
        public string Codename { get; set; }
        public string TileId { get; set; }

        private string title;
        public string Title
        {
            // Returns TranslationHelper's result for key Title given the raw field, so the getter
            // need not return what the setter stored.
            get { return TranslationHelper.Translate(Translations, "Title", title); }
            set { title = value; }
        }
        public int OrderNumber { get; set; }
        public TranslationDictionary Translations { get; set; }
    }
}
