/*
 * Contract for recording actions on an asset page: each async method takes an asset id or
 * AssetLiveData plus an icon visibility object and returns a bool. Network actions take
 * INetworkPvrIconVisibility, while local ones take ILocalPvrIconVisibility.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IRecordingOnAssetPageManager
    {
        /// <summary>
        /// Unlike the other members, this one is synchronous and returns nothing.
        /// </summary>
        void SetRecordingVisibility(AssetLiveData recordingStatus, INetworkPvrIconVisibility asset);

        Task<bool> ScheduleRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility);

        Task<bool> ScheduleSeriesRecordingActionAsync(AssetLiveData asset, INetworkPvrIconVisibility iconVisibility);

        Task<bool> RemoveRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility);
        Task<bool> RemoveRecordingSeriesActionAsync(AssetLiveData asset, INetworkPvrIconVisibility iconVisibility);

        Task<bool> ScheduleLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility);

        Task<bool> RemoveLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility);
	}
}
