/*
 * Channel tile contract: settable catchup, Npvr, local PVR and Vod2Live flags plus a catchup day
 * count.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IVellaTixChannelTileDto
    {
        bool IsCatchupEnabled { get; set; }

        int CatchupDays { get; set; }

        bool IsNpvrEnabled { get; set; }

        bool IsLocalPvrEnabled { get; set; }

		bool IsVod2Live { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        bool? IsTimeshiftEnabledForCatchup { get; set; }
		bool? IsTimeshiftEnabledForNpvr { get; set; }
	}
}
