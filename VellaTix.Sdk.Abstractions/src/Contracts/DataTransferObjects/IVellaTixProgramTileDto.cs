/*
 * Program tile contract with settable recording and catchup flags, an optional catchup window, and
 * optional start and stop times of day.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IVellaTixProgramTileDto
    {
        bool IsCatchupEnabled { get; set; }

        bool IsNpvrEnabled { get; set; }

        bool IsLocalPvrEnabled { get; set; }

        bool IsSeriesRecordingEnabled { get; set; }

        DateTimeOffset? CatchupAvailableTo { get; set; }

        DateTimeOffset? CatchupAvailableFrom { get; set; }

        /// <summary>
        /// Stored as a nullable double rather than a TimeSpan.
        /// </summary>
        double? StartTimeOfDay { get; set; }

        double? StopTimeOfDay { get; set; }

        bool? IsTimeshiftEnabledForCatchup { get; set; }
		bool? IsTimeshiftEnabledForNpvr { get; set; }
	}
}
