/*
 * Handles choosing a guide entry on a tablet, with asset live data as the parameter. If the player
 * layer is active and already shows the chosen asset, the popup closes, the player switches to the
 * "Window" transform and the container takes its scaled size. Otherwise a click is logged to
 * analytics, the popup closes, navigation to that asset starts and the player switches to
 * "Floating". Both paths start their tasks first, then pass them together to WaitForActionAsync.
 * The CanCancelEnumerable override supplies three action names to the base class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    /// <summary>
    /// Tablet handler for choosing a guide entry with asset live data. There is no orientation
    /// step, so it acts immediately.
    /// </summary>
    public class GoToAssetOnEpgPlayerCommandTabletEvent : BasePlayerEvent<AssetLiveData>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly INavigationService navigationService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IScreenService screenService;

        public GoToAssetOnEpgPlayerCommandTabletEvent(
            IAnalyticsService analyticsService,
            IAssetNavigationService assetNavigationService,
            INavigationService navigationService,
            IPlayerLayerContainer playerLayerContainer,
            IPlayerManagerServiceXf playerManagerService,
            IPlayerMeasurementsProvider playerMeasurementsProvider,
            IScreenService screenService)
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.navigationService = navigationService;
            this.playerLayerContainer = playerLayerContainer;
            this.playerManagerService = playerManagerService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.screenService = screenService;
        }

        /// <summary>
        /// Each enumeration restarts the iterator and yields the same three names in this fixed
        /// order.
        /// </summary>
        protected override IEnumerable<string> CanCancelEnumerable
        {
            get
            {
                yield return "TransformToFullscreenCommand";
                yield return "OnFloatingPlayerClick";
                yield return "SwipeToFloating";
            }
        }

        protected override async Task PlayerEventActionAsync()
        {
            // The comparison uses Parameter.Id against CurrentAssetId, as does the navigation
            // branch.
            if (playerLayerContainer.IsActive &&
                playerManagerService.CurrentAssetId != null &&
                playerManagerService.CurrentAssetId.Equals(Parameter.Id))
            {
                // Chosen when the active player already shows this asset, e.g. CurrentAssetId "X"
                // with Parameter.Id "X", so no navigation is needed.
                await ReturnToCurrentAssetPageAsync();
            }
            else
            {
                // Taken when the layer is inactive, no asset is current, or the ids differ; a null
                // CurrentAssetId lands here instead of throwing.
                await ReturnToDiffrentAssetPageAsync();
            }
        }

        private async Task ReturnToCurrentAssetPageAsync()
        {
            // UI visibility is reverted before any of the asynchronous steps begin, in both
            // branches.
            screenService.RevertDefaultUiVisibility();
            // Closing the popup, transforming and resizing all start before one combined wait.
            var epgPopupClosedTask = navigationService.NavigationPopups.ClosePopupAsync(false);
            var windowedModeTask = playerLayerContainer.SetTransformAsync("Window");
            // The scaled measurements are read and written back under the same "Container" key, so
            // the resize is issued while the popup and transform tasks may still be running.
            var playerSize = playerMeasurementsProvider.GetScaledContainerMeasurements("Container");
            playerMeasurementsProvider.SetContainerMeasurements("Container", playerSize);

            // Only the popup and transform tasks are passed in; the measurement calls are not part
            // of the combined wait.
            await WaitForActionAsync(epgPopupClosedTask, windowedModeTask);
        }

        private async Task ReturnToDiffrentAssetPageAsync()
        {
            screenService.RevertDefaultUiVisibility();
            var assetId = Parameter.Id;
            // The label joins "Asset|" with the id, e.g. id "42" gives "Asset|42"; it is sent
            // before the popup closes or navigation starts.
            analyticsService.SendEvent("Navigation", "Click", "Asset|" + assetId);
            var epgPopupClosedTask = navigationService.NavigationPopups.ClosePopupAsync(false);
            // Navigation targets the same id that was logged, so the analytics event and the page
            // opened refer to one asset.
            var navigationToAssetPageTask = assetNavigationService.NavigateAsync(assetId);
            var floatingTask = playerLayerContainer.SetTransformAsync("Floating");
            // Closing the popup, navigating and floating run concurrently, and all three are
            // awaited together.
            await WaitForActionAsync(epgPopupClosedTask, navigationToAssetPageTask, floatingTask);
        }
    }
}
