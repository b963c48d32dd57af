/*
 * Turns AssetLiveData channels into a sorted list of FilterChannelItemModel entries. It also
 * navigates asynchronously to the channel view for a chosen entry.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface IChannelsListFilter
    {
        IList<FilterChannelItemModel> GetSortedChannelsList(IList<AssetLiveData> channels);

        Task GoToChannelViewActionAsync(FilterChannelItemModel filterChannelItemModel);
    }
}
