using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using MediaTrackSubtype = Dordenor.Video.Contracts.Messages.MediaTrackSubtype;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// An audio or subtitle track of the playing asset.
    /// </summary>
    public class LanguageTrackModel : TrackModel
    {
        /// <summary>
        /// The player's index of the track.
        /// </summary>
        public int Index { get; set; }

        public TrackType TrackType { get; set; }

        public string Url { get; set; }

        public string LanguageCode { get; set; }

        public string OriginalName { get; set; }

        public MediaTrackSubtype? SubType { get; set; }

        /// <summary>
        /// The "subtitles off" entry.
        /// </summary>
        public bool IsTrackForOff { get; set; }
    }
}
