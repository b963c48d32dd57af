using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// The trash button of a recording row: removes the recording (network or local) through the
    /// recording manager, which asks for confirmation and shows errors; once removed, the lists
    /// are told ("RecordingUpdate", and for tile rows "DeleteLocalRecording"/"DeleteNetworkRecording").
    /// </summary>
    public class RemoveRecordingCommand : AsyncCommand<object>
    {
        private readonly IRecordingManager recordingManager;

        public RemoveRecordingCommand(IRecordingManager recordingManager)
        {
            this.recordingManager = recordingManager;
        }

        public override async Task ExecuteAsync(object recording)
        {
            switch (recording)
            {
                case AssetLiveData asset:
                    if (await recordingManager.RemoveRecordingActionAsync(asset.Id).ConfigureAwait(false))
                    {
                        MessagingCenter.Send(this, "RecordingUpdate");
                    }

                    break;
                case RecordingTileModel tile:
                    var isLocal = tile.RecordingType == RecordingType.Local;
                    var removed = isLocal
                        ? await recordingManager.RemoveLocalRecordingAsync(tile.Id).ConfigureAwait(false)
                        : await recordingManager.RemoveRecordingActionAsync(tile.Id).ConfigureAwait(false);
                    if (removed)
                    {
                        MessagingCenter.Send(this, isLocal ? "DeleteLocalRecording" : "DeleteNetworkRecording", tile);
                        MessagingCenter.Send(this, "RecordingUpdate");
                    }

                    break;
            }
        }
    }
}
