/*
 * Handles the tablet command that returns the player to windowed mode. It restores the default UI
 * visibility and switches the player layer container to the "Window" transform, then awaits that
 * task through the base class. Its body matches the back-button and portrait handlers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class TransformToWindowedModeCommandTabletEvent : BasePlayerEvent
    {
        private readonly IScreenService screenService;
        private readonly IPlayerLayerContainer playerLayerContainer;

        public TransformToWindowedModeCommandTabletEvent(IScreenService screenService,
        IPlayerLayerContainer playerLayerContainer)
        {
            this.screenService = screenService;
            this.playerLayerContainer = playerLayerContainer;
        }

         /// <summary>
         /// Four names, covering both fullscreen and floating transitions, as well as back presses
         /// and page disappearance.
         /// </summary>
         protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "TransformToFullscreenCommand", "OnBackButtonPressed", "DisappearingAssetPage",
            "TransformToFloatingCommand"
        };

        protected override async Task PlayerEventActionAsync()
        {
            // Runs synchronously before the transform starts, as in the fullscreen command but
            // with the opposite screen call.
            screenService.RevertDefaultUiVisibility();
            var t1 = playerLayerContainer.SetTransformAsync("Window");
            await WaitForActionAsync(t1);
        }
    }
}
