using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class SearchGroupDataModel : BaseDataModel
    {
        /// <summary>
        /// TilesCount is nullable and is kept separate from Tiles, so it can differ from the number
        /// of tiles in the list or be absent.
        /// </summary>
        public string GroupCodename { get; set; }
        public string GroupDisplayName { get; set; }
        public int? TilesCount { get; set; }

        public List<BaseTileDataModel> Tiles { get; set; }
        
        /// <summary>
        /// Marks that these results came from a fuzzy search.
        /// </summary>
        public bool IsFuzzySearch { get; set; }
    }
}
