/*
 * One named group of search hits; TilesCount is nullable and set separately from Tiles, so it need
 * not equal Tiles.Count.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.DataModels;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class SearchGroupDataModel : BaseDataModel
    {
        public string GroupCodename { get; set; }
        public int? TilesCount { get; set; }
        public List<BaseTileDataModel> Tiles { get; set; }
        public bool IsFuzzySearch { get; set; }
    }
}
