using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The daily playback limit popup: the limits to choose from ("off" first) and the one
    /// chosen.
    /// </summary>
    public class PlaybackLimitChangeModel : BaseModel
    {
        public List<PlaybackLimitItemModel> WatchingLimitsList { get; set; } = new List<PlaybackLimitItemModel>();

        public int SelectedIndex { get; set; } = -1;

        public string WatchingLimitDescription { get; set; }

        public bool IsWatchingLimitDescriptionVisible { get; set; }
    }

    /// <summary>
    /// One limit: its text and minutes (0 means no limit).
    /// </summary>
    public class PlaybackLimitItemModel : BaseModel
    {
        public string Text { get; set; }

        public int Minutes { get; set; }

        public bool IsSelected { get; set; }
    }
}
