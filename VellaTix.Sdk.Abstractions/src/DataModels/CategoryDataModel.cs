namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A category of a tile.
    /// </summary>
    public class CategoryDataModel
    {
        public string Codename { get; set; }
        public string Name { get; set; }
        public string TypeCodename { get; set; }
    }
}
