/*
 * Flags for audio description, sign language and subtitles.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAccessibilityData
    {
        bool HasAudioDescription { get; set; }
        bool HasSignLanguage { get; set; }
        bool HasSubtitles { get; set; }
    }
}
