/*
 * Sets a recording for a live asset, returning its RecordingModelInfo. It also removes a recording
 * and returns a bool result.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Data;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface IRecordingManagerOnTvGuide
    {
        Task<RecordingModelInfo> SetRecordAsync(AssetLiveData assetId);
        Task<bool> RemoveRecordingActionAsync(AssetLiveData liveAsset);
    }
}
