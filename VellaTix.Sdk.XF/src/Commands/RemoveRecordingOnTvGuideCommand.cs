#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Services;
using System.Windows.Input;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// Null is tolerated only by the type. Execution dereferences the tile, so a null tile
    /// throws; CanExecute reports false for a null tile.
    /// </summary>
    public class RemoveRecordingOnTvGuideCommand : AsyncCommand<AssetLiveData?>, ICommand
    {
        private readonly IRecordingManagerOnTvGuide recordingManagerOnTvGuide;

        public RemoveRecordingOnTvGuideCommand(
            IRecordingManagerOnTvGuide recordingManagerOnTvGuide)
        {
            this.recordingManagerOnTvGuide = recordingManagerOnTvGuide;
        }

        public override async Task ExecuteAsync(AssetLiveData? tileModel)
        {
            await this.recordingManagerOnTvGuide.RemoveRecordingActionAsync(tileModel!).ConfigureAwait(false);
        }
        /// <summary>
        /// Disabled while a recording operation on this tile is in progress, to prevent overlapping
        /// add and remove calls.
        /// </summary>
        public override bool CanExecute(AssetLiveData? parameter)
        {
            return parameter != null && !parameter.IsRecordingOperationExecuting;
        }
    }
}
