/*
 * Handles a tap on the floating player on a tablet by reopening the current asset, and exits early
 * when no asset id is set. It awaits pending page navigation, then starts the "Window" transform
 * and the asset navigation at once. While both run, it rescales the "Container" measurements, then
 * hands both tasks plus a 50 ms delay to the base class's wait. Its body matches the phone handler
 * except for the final orientation step, and its cancel list holds only "DisappearingAssetPage".
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnFloatingPlayerClickTabletEvent : BasePlayerEvent
    {
        private readonly INavigationService navigationService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;

        public OnFloatingPlayerClickTabletEvent(INavigationService navigationService, IPlayerLayerContainer playerLayerContainer,
            IAssetNavigationService assetNavigationService, IPlayerManagerServiceXf playerManagerService,
            IPlayerMeasurementsProvider playerMeasurementsProvider)
        {
            this.navigationService = navigationService;
            this.playerLayerContainer = playerLayerContainer;
            this.assetNavigationService = assetNavigationService;
            this.playerManagerService = playerManagerService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
        }

        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "DisappearingAssetPage"
        };

        protected override async Task PlayerEventActionAsync()
        {
            var assetId = playerManagerService.CurrentAssetId;
            // Null, empty or whitespace ids return before anything is awaited or started.
            if (string.IsNullOrWhiteSpace(assetId)) return;
            // Both tasks below are created only after this await completes.
            await navigationService.NavigationPages.WaitAsPageWasNavigated(1000);
            var t1 = playerLayerContainer.SetTransformAsync("Window");
            // Not awaited here; it runs concurrently with t1 until both reach WaitForActionAsync.
            var t2 =  assetNavigationService.NavigateAsync(assetId);
            // A synchronous read-then-write of the "Container" measurements, done between starting
            // the tasks and waiting on them.
            playerMeasurementsProvider.SetContainerMeasurements("Container", playerMeasurementsProvider.GetScaledContainerMeasurements("Container"));
            // Three tasks go to the base wait: the transform, the navigation and a fixed 50 ms
            // delay.
            await WaitForActionAsync(t1, t2, Task.Delay(50));
        }
    }
}
