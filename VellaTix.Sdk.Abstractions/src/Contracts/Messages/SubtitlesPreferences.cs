/*
 * Holds whether subtitles turn on by default, in which language, and an optional subtitle subtype
 * that stays null when none is set.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The subtitles the user prefers.
    /// </summary>
    public class SubtitlesPreferences
    {
        public bool AreDefaultSubtitlesEnabled { get; set; }
        public string DefaultLanguageCode { get; set; }
        public Dordenor.Video.Contracts.Messages.MediaTrackSubtype? DefaultSubType { get; set; }
    }
}
