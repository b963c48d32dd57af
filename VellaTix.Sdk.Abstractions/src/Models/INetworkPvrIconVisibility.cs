/*
 * Visibility flags for network recording actions: scheduling and deleting single recordings or
 * series, deleting finished recordings, and the whole section.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface INetworkPvrIconVisibility
    {
        bool IsScheduleNetworkRecordVisible { get; set; }
        bool IsDeleteScheduleRecordVisible { get; set; }
        bool IsScheduleSeriesRecordVisible { get; set; }
        bool IsDeleteScheduleSeriesRecordVisible { get; set; }
        bool IsDeleteNetworkRecordingVisible { get; set; }
        bool IsNetworkRecordSectionVisible { get; set; }
    }
}
