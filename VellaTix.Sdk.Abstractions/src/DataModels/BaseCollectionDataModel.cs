using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// Fields every collection (series, season, VOD) has.
    /// </summary>
    public class BaseCollectionDataModel : BaseTileDataModel
    {
        public string Title { get; set; }
        public List<CategoryDataModel> Categories { get; set; }
    }
}
