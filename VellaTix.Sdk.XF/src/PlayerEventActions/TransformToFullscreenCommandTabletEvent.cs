/*
 * Handles the tablet command that makes the player fullscreen. It enters fullscreen mode, switches
 * the player layer container to the "Fullscreen" transform and awaits that task through the base
 * class. It is the reverse of the windowed-mode command.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class TransformToFullscreenCommandTabletEvent : BasePlayerEvent
    {
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;

        public TransformToFullscreenCommandTabletEvent(IPlayerLayerContainer playerLayerContainer,
        IScreenService screenService
        )
        {
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
        }

        /// <summary>
        /// The same three names the phone landscape handler uses, each leading back to windowed or
        /// closed states.
        /// </summary>
        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "TransformToWindowedModeCommand", "OnBackButtonPressed",
            "DisappearingAssetPage"
        };

        protected override async Task PlayerEventActionAsync()
        {
            // Fullscreen mode is entered synchronously before the transform task exists.
            screenService.EnterFullscreenMode();
            var t1 = playerLayerContainer.SetTransformAsync("Fullscreen");
            await WaitForActionAsync(t1);
        }
    }
}
