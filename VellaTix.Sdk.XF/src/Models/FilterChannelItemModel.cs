using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// One channel row of the channels list (grouped by ShortName, the title's first letter).
    /// </summary>
    public class FilterChannelItemModel : BaseModel
    {
        public string ShortName { get; set; }

        public string ChannelCodename { get; set; }

        public string Name { get; set; }

        public string AssetLiveDataId { get; set; }

        public string ChannelIcon { get; set; }
    }
}
