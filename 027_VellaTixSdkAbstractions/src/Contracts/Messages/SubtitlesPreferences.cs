namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The subtitles the user prefers.
    /// </summary>
    public class SubtitlesPreferences
    {
        public bool AreDefaultSubtitlesEnabled { get; set; }
        public string DefaultLanguageCode { get; set; }
        public string DefaultSubType { get; set; }
    }
}
