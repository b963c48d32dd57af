namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// An audio or subtitle track of a tile.
    /// </summary>
    public class TileMediaTrack
    {
        public string Language { get; set; }
    }
}
