/*
 * Looks up channel status for a list of ids or for a single id; both overloads return an int-keyed
 * dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IChannelStatusService
    {
        Task<Dictionary<int, ChannelStatusResponse>> GetChannelStatusAsync(List<int> channelsIds);
        Task<Dictionary<int, ChannelStatusResponse>> GetChannelStatusAysnc(int channelId);
    }
}
