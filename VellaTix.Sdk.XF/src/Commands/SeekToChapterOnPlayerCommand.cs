/*
 * Seeks the player to a chapter's start time when the chapter belongs to the asset currently
 * playing, after first sending a seek-to-chapter analytics event. The player service is resolved
 * once from the player manager in the constructor. CanExecute is false while the player reports it
 * is seeking, or when no player service was resolved.
 */
#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Models;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.XF.Commands
{
    public class SeekToChapterOnPlayerCommand : AsyncCommand<ChapterItemModel>, ICommand
    {
        private readonly IPlayerService playerService;
        private readonly IAnalyticsService analyticsService;
        private static bool blockCommand;

        public SeekToChapterOnPlayerCommand(
            IPlayerManagerService playerManagerService,
            IAnalyticsService analyticsService)
        {
            this.playerService = playerManagerService.Resolve<IPlayerService>();
            this.analyticsService = analyticsService;
        }

        public override async Task ExecuteAsync(ChapterItemModel chapterItemModel)
        {
            // The early return needs a model whose asset id is blank or differs from the current asset.
            // A null model falls through and throws at the analytics call below.
            if (chapterItemModel is not null &&
                (string.IsNullOrWhiteSpace(chapterItemModel.AssetId) ||
                this.playerService.Model.CurrentAssetId != chapterItemModel.AssetId))
            {
                return;
            }

            // Example: asset A1 with a chapter at 125 seconds gives the label
            // Asset|A1|Seconds|125, and then a seek to 125.
            this.analyticsService.SendEvent("player_chapters", "Seek-to-chapter",
                $"Asset|{chapterItemModel.AssetId}|Seconds|{chapterItemModel.StartSeconds}");

            this.playerService.SeekToTime(chapterItemModel.StartSeconds);
        }

        public override bool CanExecute(ChapterItemModel chapterItemModel)
        {
            return !(this.playerService?.GetIsSeeking() ?? true);
        }
    }
}
