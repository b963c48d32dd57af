/*
 * Holds what the cast controls bind to: the player being cast, whether casting is on and the
 * player's state, which controls show, whether seeking is allowed, the video's length and position
 * with the slider's two texts, and the track lists.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// State of casting to a Chromecast, as the cast controls show it.
    /// </summary>
    public class ChromecastModel : BaseModel
    {
        public PlayerModel PlayerModel { get; set; }
        public bool IsCasting { get; set; }
        public CastPlayerState CastPlayerState { get; set; }
        public bool IsChromecastMenuVisible { get; set; }
        public bool IsPlayButtonVisible { get; set; }
        public bool IsSliderTouched { get; set; }
        public bool CanSeek { get; set; }
        public TimeSpan VideoDuration { get; set; }
        public TimeSpan VideoProgress { get; set; }
        public string SliderLeftText { get; set; }
        public string SliderRightText { get; set; }
        public IList<TrackModel> AudioTracks { get; set; }
        public IList<TrackModel> SubtitlesTracks { get; set; }
    }
}
