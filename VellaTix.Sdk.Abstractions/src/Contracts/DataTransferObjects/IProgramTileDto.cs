/*
 * Catch-up and recording options for a programme tile, with an optional catch-up window and
 * optional start and stop times of day.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IProgramTileDto
    {
        bool IsCatchupEnabled { get; set; }

        bool IsNpvrEnabled { get; set; }

        bool IsLocalPvrEnabled { get; set; }

        bool IsSeriesRecordingEnabled { get; set; }

        DateTimeOffset? CatchupAvailableTo { get; set; }

        DateTimeOffset? CatchupAvailableFrom { get; set; }

        /// <summary>
        /// Stored as double? rather than as a time type; null means no value was given.
        /// </summary>
        double? StartTimeOfDay { get; set; }

        double? StopTimeOfDay { get; set; }

        bool? IsTimeshiftEnabledForCatchup { get; set; }
        bool? IsTimeshiftEnabledForNpvr { get; set; }
    }
}
