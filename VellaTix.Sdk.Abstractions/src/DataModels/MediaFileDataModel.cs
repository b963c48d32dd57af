namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A media file of a tile.
    /// </summary>
    public class MediaFileDataModel
    {
        public string Title { get; set; }
        public string RoleCodename { get; set; }
        public ImageDataModel Image { get; set; }
    }
}
