namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// The next or previous episode of a VOD.
    /// </summary>
    public class TileEpisodeDataModel
    {
    }
}
