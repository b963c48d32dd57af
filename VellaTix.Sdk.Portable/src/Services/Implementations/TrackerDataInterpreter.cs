using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The metadata the playback trackers receive for the played asset.
    /// </summary>
    public class TrackerDataInterpreter : ITrackerDataInterpreter
    {
        public TrackingMetadata GetMetadata(AssetLiveData asset, VideoType videoType, int startTimeMinutesMargin, int stopTimeMinutesMargin)
            => new TrackingMetadata();
    }
}
