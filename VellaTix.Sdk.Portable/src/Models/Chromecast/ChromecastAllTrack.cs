/*
 * Groups the subtitle and audio track lists together with the currently selected track of each
 * kind.
 */
using VellaTix.Sdk.Abstractions.Models;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class ChromecastAllTrack
    {
        public IEnumerable<LanguageTrackModel> SubtitlesTrack { get; set; }
        public IEnumerable<LanguageTrackModel> AudioTrack { get; set; }
        public LanguageTrackModel SelectedAudioTrack { get; set; }
        public LanguageTrackModel SelectedSubtitleTrack { get; set; }
    }
}
