using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Recording from the TV guide: schedules or removes the network recording of a programme
    /// through the recording manager (which shows the toasts and errors) and reports the
    /// programme's new state: recorded when it has already ended, scheduled otherwise.
    /// </summary>
    public class RecordingManagerOnTvGuide : IRecordingManagerOnTvGuide
    {
        private readonly IRecordingManager recordingManager;

        public RecordingManagerOnTvGuide(IRecordingManager recordingManager)
        {
            this.recordingManager = recordingManager;
        }

        public async Task<RecordingModelInfo> SetRecordAsync(AssetLiveData asset)
        {
            var result = new RecordingModelInfo { CanRecord = true };
            if (asset == null)
            {
                return result;
            }

            if (await recordingManager.ScheduleRecordingActionAsync(asset.Id, null).ConfigureAwait(false))
            {
                var hasEnded = asset.Stop < ServerTime.Now;
                result.IsRecorded = hasEnded;
                result.IsScheduled = !hasEnded;
                result.CanRecord = false;
            }

            return result;
        }

        public Task<bool> RemoveRecordingActionAsync(AssetLiveData liveAsset)
        {
            return liveAsset == null
                ? Task.FromResult(false)
                : recordingManager.RemoveRecordingActionAsync(liveAsset.Id);
        }
    }
}
