namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// An image of a tile.
    /// </summary>
    public class ImageDataModel
    {
        public string Url { get; set; }
        public string Role { get; set; }
        public bool IsMain { get; set; }
    }
}
