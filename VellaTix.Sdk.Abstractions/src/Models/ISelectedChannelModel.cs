/*
 * Selected-channel data with TV guide icon visibility and a favourite flag.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ISelectedChannelModel : ITvGuideIconVisibilityModel, IBaseChannelData
    {
        bool IsFavourite { get; set; }
    }
}
