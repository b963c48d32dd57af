namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A channel of the EPG, as its channel tile gives it (id, codename and origin id come from the tile).
    /// </summary>
    public class ChannelDataModel : BaseTileDataModel
    {
        public string Title { get; set; }
        public bool HasPlayableStream { get; set; }
    }
}
