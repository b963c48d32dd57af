using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// Fields every collection (series, season, VOD) has.
    /// </summary>
    public class BaseCollectionDataModel
    {
        public string Id { get; set; }
        public string Codename { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public List<CategoryDataModel> Categories { get; set; }
    }
}
