using System;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// One chapter of the asset playing (a time marker of its media file), shown in the
    /// chapters popup of the player; tapping it seeks to StartSeconds.
    /// </summary>
    public class ChapterItemModel : BaseModel
    {
        public string AssetId { get; set; }

        public string ChapterName { get; set; }

        public int StartSeconds { get; set; }

        public string ImageUrl { get; set; }

        public string StartTime
        {
            get
            {
                var time = TimeSpan.FromSeconds(StartSeconds);
                return time.TotalHours >= 1 ? time.ToString(@"h\:mm\:ss") : time.ToString(@"mm\:ss");
            }
        }
    }
}
