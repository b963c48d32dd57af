/*
 * Opens an asset's page from a live-data item. Before navigating, it resets the stored record's
 * AutoPlay and IsPinHandled flags and sends a navigation click event tagged "Asset|" plus the id.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToAssetCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly ILiveDataDb liveDataDb;

        public GoToAssetCommand(
            IAnalyticsService analyticsService,
            IAssetNavigationService assetNavigationService,
            ILiveDataDb liveDataDb)
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.liveDataDb = liveDataDb;
        }

        public override async Task ExecuteAsync(AssetLiveData asset)
        {
            // A null asset does nothing; no flags change and no analytics event is sent.
            if (asset == null)
                return;

            string assetId = asset.Id;
            await NavigateToAssetPageAsync(assetId).ConfigureAwait(false);
        }

        private async Task NavigateToAssetPageAsync(string assetId)
        {
            // The stored record is changed before navigation starts, so the page opens with
            // AutoPlay and IsPinHandled both false.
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
