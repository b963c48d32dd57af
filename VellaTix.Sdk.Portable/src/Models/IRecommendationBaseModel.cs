/*
 * Carries the playback data of one recommendation: its type, progress in seconds, start and stop
 * times, and whether catch-up is enabled.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Portable.Models
{
    public interface IRecommendationBaseModel
    {
        RecommendationType RecommendationType { get; set; }

        double ProgressSeconds { get; set; }

        /// <summary>
        /// Start and Stop are DateTimeOffset values, so each keeps its own UTC offset.
        /// </summary>
        DateTimeOffset Start { get; set; }

        DateTimeOffset Stop { get; set; }

        bool IsCatchupEnabled { get; set; }
    }
}
