/*
 * Catch-up, recording and timeshift options of a channel tile; the two nullable timeshift flags
 * keep an unset value (null) apart from an explicit false.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IChannelTileDto
    {
        bool IsCatchupEnabled { get; set; }

        int CatchupDays { get; set; }

        bool IsNpvrEnabled { get; set; }

        bool IsLocalPvrEnabled { get; set; }

        bool IsVod2Live { get; set; }

        bool? IsTimeshiftEnabledForCatchup { get; set; }
        bool? IsTimeshiftEnabledForNpvr { get; set; }
    }
}
