using VellaTix.Sdk.Abstractions.Contracts.Messages;
namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// The media format picked for playback.
    /// </summary>
    public class MediaFormatDataModel
    {
        public MediaFileFormatType Type { get; set; }

        public string Url { get; set; }
    }
}
