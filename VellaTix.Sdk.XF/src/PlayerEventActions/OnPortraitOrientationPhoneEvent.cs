/*
 * Handles a phone turning to portrait. It restores the default UI visibility and switches the
 * player layer container to the "Window" transform, then awaits that task through the base class's
 * wait. It is the reverse of the landscape handler.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnPortraitOrientationPhoneEvent : BasePlayerEvent
    {
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;

        public OnPortraitOrientationPhoneEvent(IPlayerLayerContainer playerLayerContainer, IScreenService screenService
        )
        {
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
        }

        /// <summary>
        /// Includes "TransformToFullscreenCommand", the command whose work this handler undoes.
        /// </summary>
        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "DisappearingAssetPage", "OnBackButtonPressed", "TransformToFullscreenCommand"
        };

        protected override async Task PlayerEventActionAsync()
        {
            // Runs synchronously before the transform task starts.
            screenService.RevertDefaultUiVisibility();
            var t1 = playerLayerContainer.SetTransformAsync("Window");
            await WaitForActionAsync(t1);
        }
    }
}
