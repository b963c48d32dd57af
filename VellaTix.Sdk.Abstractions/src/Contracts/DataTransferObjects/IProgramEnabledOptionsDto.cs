/*
 * Playback and recording switches of a programme; the two nullable timeshift flags separate an
 * unset value from an explicit false.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IProgramEnabledOptionsDto
    {
        bool IsTimeshiftEnabled { get; set; }

        bool IsLocalPvrEnabled { get; set; }

        bool IsNpvrEnabled { get; set; }

        bool IsCatchupEnabled { get; set; }
        bool? IsTimeshiftEnabledForCatchup { get; set; }
        bool? IsTimeshiftEnabledForNpvr { get; set; }
    }
}
