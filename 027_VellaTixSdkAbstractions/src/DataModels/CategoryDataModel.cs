namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A category of a tile.
    /// </summary>
    public class CategoryDataModel
    {
        public string TypeCodename { get; set; }
    }
}
