/*
 * Handles a request from the programme guide to go to an asset on a phone, with the asset id in
 * Parameter. The action closes the popup, subscribes to the next orientation change and forces
 * portrait. It then waits on taskSource, which only the orientation handler completes. The handler
 * unsubscribes itself at once and picks a path. If the player layer is active and already on the
 * requested asset, it returns to the current page in windowed mode; otherwise it floats the player
 * and navigates to the asset.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class GoToAssetOnEpgPlayerCommandPhoneEvent : BasePlayerEvent<string>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly INavigationService navigationService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;

        /// <summary>
        /// Recreated on each run. PlayerEventActionAsync stays pending until one of the two return
        /// paths calls TrySetResult, so completion depends on an orientation change being raised
        /// after subscription.
        /// </summary>
        private TaskCompletionSource<bool> taskSource;

        public GoToAssetOnEpgPlayerCommandPhoneEvent(
            IAnalyticsService analyticsService,
            IAssetNavigationService assetNavigationService,
            IPlayerMeasurementsProvider playerMeasurementsProvider,
            IPlayerManagerServiceXf playerManagerService,
            INavigationService navigationService,
            IPlayerLayerContainer playerLayerContainer,
            IScreenService screenService)
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.playerManagerService = playerManagerService;
            this.navigationService = navigationService;
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
        }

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
            taskSource = new TaskCompletionSource<bool>();
            // The popup close is awaited before the handler is subscribed and portrait is
            // requested.
            await WaitForActionAsync(navigationService.NavigationPopups.ClosePopupAsync(false));
            // The handler is subscribed before SetOrientationPortrait is called, so it can receive
            // the change that this call raises.
            screenService.OnOrientationChanged += OnOrientationChanged;
            screenService.SetOrientationPortrait();
            await taskSource.Task;
        }

        /// <summary>
        /// As an event handler this returns void. PlayerEventActionAsync learns that it finished
        /// only through taskSource.
        /// </summary>
        private async void OnOrientationChanged(object sender, PageOrientationEventArgs pageOrientationEventArgs)
        {
            // Unsubscribing first means a later orientation change does not run this handler
            // again.
            screenService.OnOrientationChanged -= OnOrientationChanged;

            // A null current asset id, or one whose Equals does not match Parameter, sends control
            // to the navigation path.
            if (playerLayerContainer.IsActive &&
                playerManagerService.CurrentAssetId != null &&
                playerManagerService.CurrentAssetId.Equals(Parameter))
            {
                await ReturnToCurrentAssetPageAsync();
            }
            else
            {
                await ReturnToDiffrentAssetPageAsync();
            }
        }

        private async Task ReturnToCurrentAssetPageAsync()
        {
            var windowedModeTask = playerLayerContainer.SetTransformAsync("Window");
            screenService.RevertDefaultUiVisibility();
            var playerSize = playerMeasurementsProvider.GetScaledContainerMeasurements("Container");
            playerMeasurementsProvider.SetContainerMeasurements("Container", playerSize);

            // The Window transform is passed together with a 2000 ms delay. The orientation is
            // unlocked to the sensor only after the wait returns and taskSource is completed.
            await WaitForActionAsync(windowedModeTask, Task.Delay(2000));
            taskSource.TrySetResult(true);
            screenService.SetOrientationSensor();
        }

        private async Task ReturnToDiffrentAssetPageAsync()
        {
            var floatingTask = playerLayerContainer.SetTransformAsync("Floating");
            // Navigation starts while the Floating transform is in progress, and both tasks are
            // handed to the wait together.
            var navigationToAssetPageTask = assetNavigationService.NavigateAsync(Parameter);
            // The label is "Asset|" plus the id; for example, id 42 gives "Asset|42".
            analyticsService.SendEvent("Navigation", "Click", "Asset|" + Parameter);
            screenService.RevertDefaultUiVisibility();
            await WaitForActionAsync(floatingTask, navigationToAssetPageTask);
            taskSource.TrySetResult(true);
        }
    }
}
