using System.Globalization;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The name an audio or subtitle track is offered under: the backend's display name, else the
    /// language's own name (a code the device does not know is shown as it is).
    /// </summary>
    public class TrackDescriptionService : IAudioTrackDescriptionService, ISubtitleTrackDescriptionService
    {
        public string GetTrackDescription(string language, MediaTrackSubtype? mediaTrackSubtype, string trackName = null, string trackDisplayName = null)
            => !string.IsNullOrWhiteSpace(trackDisplayName) ? trackDisplayName : LanguageName(language) ?? trackName;

        public string GetTrackDescription(MediaTrackResult track)
            => !string.IsNullOrWhiteSpace(track?.DisplayName) ? track.DisplayName : LanguageName(track?.Language) ?? track?.Name;

        public string GetTrackDescription(TileMediaTrackDto track)
            => !string.IsNullOrWhiteSpace(track?.LanguageDisplayName) ? track.LanguageDisplayName : LanguageName(track?.Language);

        private static string LanguageName(string language)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                return null;
            }

            try
            {
                var culture = CultureInfo.GetCultureInfo(language);
                return culture.EnglishName.StartsWith("Unknown") ? language : culture.NativeName;
            }
            catch (CultureNotFoundException)
            {
                return language;
            }
        }
    }
}
