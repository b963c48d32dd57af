using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A track choice of the player (audio or subtitles): the options by name and the one
    /// selected.
    /// </summary>
    public class TrackSelectModel : BaseModel
    {
        public IList<TrackModel> OptionsList { get; set; } = new List<TrackModel>();

        public int SelectedIndex { get; set; } = -1;
    }
}
