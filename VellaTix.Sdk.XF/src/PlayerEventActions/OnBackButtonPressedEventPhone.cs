/*
 * Takes the player out of fullscreen on a phone when the back button is pressed, sending Parameter
 * as the analytics label. It reports the event, locks portrait, reverts UI visibility and starts
 * the Window transform. It waits on the transform together with a 2000 ms delay, and only then
 * frees the orientation to the sensor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnBackButtonPressedEventPhone : BasePlayerEvent<string>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;

        public OnBackButtonPressedEventPhone(
            IAnalyticsService analyticsService,
            IPlayerLayerContainer playerLayerContainer,
            IScreenService screenService)
        {
            this.analyticsService = analyticsService;
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
        }

        protected override IEnumerable<string> CanCancelEnumerable
        {
            get
            {
                // Names given to the base class: DisappearingAssetPage and
                // TransformToWindowedModeCommand.
                yield return "DisappearingAssetPage";
                yield return "TransformToWindowedModeCommand";
            }
        }

        protected override async Task PlayerEventActionAsync()
        {
            analyticsService.SendEvent("Player-exitfullscreen", "button press", Parameter);
            // Portrait is set before the transform starts, and the sensor unlock at the end is
            // held back until the wait returns.
            screenService.SetOrientationPortrait();
            screenService.RevertDefaultUiVisibility();
            var windowedModeTask = playerLayerContainer.SetTransformAsync("Window");
            await WaitForActionAsync(windowedModeTask, Task.Delay(2000));
            screenService.SetOrientationSensor();
        }
    }
}
