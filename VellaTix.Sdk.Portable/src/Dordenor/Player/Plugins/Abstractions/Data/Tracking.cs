using System.Collections.Generic;

namespace Dordenor.Player.Plugins.Abstractions.Data
{
    /// <summary>The playback analytics trackers; a tracking service is registered keyed by its type.</summary>
    public enum TrackerType
    {
        Nurago,
        Youbora,
    }

    /// <summary>The kind of playback a tracker reports (a tracker may name each kind its own way).</summary>
    public enum TrackingVideoType
    {
        Epg,
        Catchup,
        Restart,
        DvrUnavailable,
        Vod,
    }

    /// <summary>What a tracking service is initialised with; each service takes the configurations of its kind.</summary>
    public interface ITrackerConfiguration
    {
    }

    public class NuragoTrackerConfiguration : ITrackerConfiguration
    {
        public string PlayerId { get; set; }
        public bool IsLoggingEnabled { get; set; }
        public string UserId { get; set; }
        public Dictionary<TrackingVideoType, string> ClipTypesMappings { get; set; } = new Dictionary<TrackingVideoType, string>();
        public string ConfigUrl { get; set; }
        public string MediaId { get; set; }
        public string DeviceId { get; set; }
        /// <summary>How many minutes before a programme's start its playback is still reported as that programme.</summary>
        public int StartTimeMinutesMargin { get; set; }
    }

    public class YouboraTrackerConfiguration : ITrackerConfiguration
    {
        public string AccountCode { get; set; }
        public bool IsLoggingEnabled { get; set; }
        public string UserId { get; set; }
    }
}
