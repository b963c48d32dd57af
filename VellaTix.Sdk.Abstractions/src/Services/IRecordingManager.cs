/*
 * Recording actions on assets addressed by string id, plus a method that applies an asset's live
 * status to an icon-visibility object. Network actions take INetworkPvrIconVisibility, while local
 * ones take ILocalPvrIconVisibility.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRecordingManager
	{
		void SetRecordingVisibility(AssetLiveData recordingStatus, INetworkPvrIconVisibility asset);

		Task<bool> ScheduleRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility);

		Task<bool> ScheduleSeriesRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility);

		/// <summary>
		/// Unlike the schedule methods, iconVisibility defaults to null here, so removal can be
		/// called without an icon object.
		/// </summary>
		Task<bool> RemoveRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility = null);

		/// <summary>
		/// This is the only action here that takes the whole AssetLiveData instead of a string id.
		/// </summary>
		Task<bool> RemoveRecordingSeriesActionAsync(AssetLiveData asset, INetworkPvrIconVisibility iconVisibility);

		Task<bool> ScheduleLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility);

		Task<bool> RemoveLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility = null);
	}
}
