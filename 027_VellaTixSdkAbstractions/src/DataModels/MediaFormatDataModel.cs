namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// The media format picked for playback.
    /// </summary>
    public class MediaFormatDataModel
    {
    }
}
