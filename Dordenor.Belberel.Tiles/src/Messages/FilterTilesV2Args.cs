using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Filters tiles by codename lists and tile types, page by page.
    /// </summary>
    public class FilterTilesV2Args : FilterTilesArgs
    {
        public List<string> TileTypes { get; set; }

        public List<string> AndCategoryCodenames { get; set; }

        public List<string> OrCollectionCodenames { get; set; }

        public List<string> OrProductCodenames { get; set; }

        public bool IsPurchased { get; set; }
    }
}
