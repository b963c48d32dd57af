using Dordenor.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The channels list page: channels grouped by their initial.
    /// </summary>
    public class ChannelsListFilterModel : BaseModel
    {
        public ThreadSafeObservableCollection<Grouping<string, FilterChannelItemModel>> ChannelsListGrouped { get; set; }
    }
}
