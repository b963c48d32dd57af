/*
 * Describes one tile image: its address, role, whether it is the main one, its texts, and an
 * optional width and height.
 */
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
        public string Title { get; set; }
        public string Description { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
    }
}
