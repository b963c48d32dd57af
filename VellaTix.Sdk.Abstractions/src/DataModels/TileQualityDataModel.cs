/*
 * Pairs a quality level's display name with its codename, serialized under their C# names.
 */
namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class TileQualityDataModel : BaseDataModel
    {
        public string QualityLevelName { get; set; }
        
        public string QualityLevelCodename { get; set; }
    }
}
