/*
 * Describes one media track and can be converted explicitly to a LanguageTrackModel. Index, label,
 * selection and language carry over to that model; OrderPos does not.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class ChromecastTrack
    {
        public string Language { get; set; }
        public string Label { get; set; }
        public int OrderPos { get; set; }
        public int Index { get; set; }
        public string SubType { get; set; }
        public bool IsSelected { get; set; }

        public static explicit operator LanguageTrackModel(ChromecastTrack track)
        {
            MediaTrackSubtype? subType = null;
            // When SubType does not parse, including when it is null, the subtype stays null
            // instead of throwing. The parse is case-sensitive, and a numeric string is also
            // accepted.
            if (System.Enum.TryParse(track.SubType, out MediaTrackSubtype typeFromString))
                subType = typeFromString;

            return new LanguageTrackModel()
            {
                Index = track.Index,
                Name = track.Label,
                SubType = subType,
                IsSelected = track.IsSelected,
                LanguageCode = track.Language
            };
        }
    }
}
