/*
 * Handles a tap on the floating player on a phone by reopening the current asset, and does nothing
 * when no asset id is set. It first awaits pending page navigation. It then starts the "Window"
 * transform and the asset navigation together, rescales the "Container" measurements while they
 * run, and passes both tasks plus a 50 ms delay to the base class's wait. Only after that wait
 * returns is the orientation sensor re-enabled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnFloatingPlayerClickPhoneEvent : BasePlayerEvent
    {
        private readonly INavigationService navigationService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IScreenService screenService;

        public OnFloatingPlayerClickPhoneEvent(INavigationService navigationService, IPlayerLayerContainer playerLayerContainer,
            IPlayerManagerServiceXf playerManagerService, IAssetNavigationService assetNavigationService,
            IPlayerMeasurementsProvider playerMeasurementsProvider, IScreenService screenService)
        {
            this.navigationService = navigationService;
            this.playerLayerContainer = playerLayerContainer;
            this.playerManagerService = playerManagerService;
            this.assetNavigationService = assetNavigationService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.screenService = screenService;
        }
        
        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "DisappearingAssetPage", "TransformToFloatingCommand",
            "OnLandscapeOrientation"
        };

        protected override async Task PlayerEventActionAsync()
        {
            var assetId = playerManagerService.CurrentAssetId;
            // A null, empty or whitespace asset id ends the action before any wait, transform or
            // navigation begins.
            if (string.IsNullOrWhiteSpace(assetId)) return;
            // Awaited before t1 and t2 are created, so the transform and the asset navigation only
            // start once this call returns; 1000 is simply the argument WaitAsPageWasNavigated
            // receives.
            await navigationService.NavigationPages.WaitAsPageWasNavigated(1000);
            var t1 = playerLayerContainer.SetTransformAsync("Window");
            var t2 = assetNavigationService.NavigateAsync(assetId);
            // Runs synchronously while t1 and t2 are in flight: it reads the scaled measurements
            // for "Container" and writes them back under the same key.
            playerMeasurementsProvider.SetContainerMeasurements("Container", playerMeasurementsProvider.GetScaledContainerMeasurements("Container"));
            // The 50 ms Task.Delay is passed alongside the two real tasks, so the base wait always
            // receives three tasks here.
            await WaitForActionAsync(t1, t2, Task.Delay(50));
            // This is the only step that follows the awaited wait; the tablet version of this
            // handler has no orientation call.
            screenService.SetOrientationSensor();
        }
    }
}
