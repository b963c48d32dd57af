/*
 * Navigates to an asset page given only its id string. It ignores blank ids and resets the stored
 * record's AutoPlay and IsPinHandled flags. It then sends an "Asset|" navigation click event and
 * hands the id to the asset navigation service.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToNextAssetCommand : AsyncCommand<string>, ICommand
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly ILiveDataDb liveDataDb;

        public GoToNextAssetCommand(
            IAnalyticsService analyticsService,
            IAssetNavigationService assetNavigationService,
            ILiveDataDb liveDataDb)
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.liveDataDb = liveDataDb;
        }

        public override async Task ExecuteAsync(string assetId)
        {
            // Null, empty or whitespace ids stop here, so no record update or analytics event
            // happens for them.
            if (string.IsNullOrWhiteSpace(assetId))
                return;

            await NavigateToAssetPageAsync(assetId).ConfigureAwait(false);
        }

        /// <summary>
        /// This is protected so subclasses can reuse the reset, track and navigate sequence with an
        /// id they have resolved themselves.
        /// </summary>
        protected async Task NavigateToAssetPageAsync(string assetId)
        {
            liveDataDb.Update<AssetLiveData>(assetId, (l) =>
            {
                l.AutoPlay = false;
                l.IsPinHandled = false;
            });
            analyticsService.SendEvent("Navigation", "Click", $"Asset|{assetId}");

            await assetNavigationService.NavigateAsync(assetId).ConfigureAwait(false);
        }
    }
}
