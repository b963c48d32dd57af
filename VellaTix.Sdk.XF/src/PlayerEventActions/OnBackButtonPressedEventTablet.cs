/*
 * Handles a tablet back-button press. It logs an analytics event, restores the default UI
 * visibility and starts the player layer container's switch to the "Window" transform. That task
 * is then passed to the base class's WaitForActionAsync. The base class is generic over string,
 * and its string Parameter becomes the third argument of the analytics event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnBackButtonPressedEventTablet : BasePlayerEvent<string>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;

        public OnBackButtonPressedEventTablet(IAnalyticsService analyticsService, IPlayerLayerContainer playerLayerContainer,
        IScreenService screenService)
        {
            this.analyticsService = analyticsService;
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
        }

        /// <summary>
        /// The property body builds a new list each time it is read, so callers never share one
        /// list instance.
        /// </summary>
        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "DisappearingAssetPage", "TransformToWindowedModeCommand"
        };

        protected override async Task PlayerEventActionAsync()
        {
            analyticsService.SendEvent("Player-exitfullscreen", "button press", Parameter);

            // Runs synchronously and finishes before the transform task is created.
            screenService.RevertDefaultUiVisibility();
            var t1 = playerLayerContainer.SetTransformAsync("Window");
            await WaitForActionAsync(t1);
        }
    }
}
