using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// Builds the analytics trackers' metadata of the asset being played.
    /// </summary>
    public interface ITrackerDataInterpreter
    {
        TrackingMetadata GetMetadata(AssetLiveData asset, VideoType videoType, int startTimeMinutesMargin, int stopTimeMinutesMargin);
    }
}
