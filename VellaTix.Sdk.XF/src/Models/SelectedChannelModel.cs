using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The channel the TV guide (or a channel page) shows: its identity and logo, whether it is
    /// a favourite and whether its play button shows.
    /// </summary>
    public class SelectedChannelModel : BaseModel, ISelectedChannelModel
    {
        public int ChannelId { get; set; }

        public string ChannelCodename { get; set; }

        public string ChannelName { get; set; }

        public bool IsChannelPublished { get; set; }

        public string ChannelIcon { get; set; }

        public bool IsChannelIconVisible { get; set; }

        public bool IsFavourite { get; set; }

        public bool IsPlayVisible { get; set; }
    }
}
