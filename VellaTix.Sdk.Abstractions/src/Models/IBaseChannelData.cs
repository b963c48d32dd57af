/*
 * Channel identity and display data: id, codename, name, icon, and flags for publishing and icon
 * visibility.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IBaseChannelData
    {
        int ChannelId { get; set; }
        string ChannelCodename { get; set; }
        string ChannelName { get; set; }
        bool IsChannelPublished { get; set; }
        string ChannelIcon { get; set; }
        bool IsChannelIconVisible { get; set; }
    }
}
