/*
 * Moves the player into its floating layout when the asset page disappears on a phone. The
 * Floating transform is started first. Orientation and UI visibility are reset while it runs, and
 * only then is the transform awaited.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class DisappearingAssetPagePhoneEvent : BasePlayerEvent
    {
        private readonly IScreenService screenService;
        private readonly IPlayerLayerContainer playerLayerContainer;

        public DisappearingAssetPagePhoneEvent(
            IPlayerLayerContainer playerLayerContainer,
            IScreenService screenService)
        {
            this.screenService = screenService;
            this.playerLayerContainer = playerLayerContainer;
        }

        protected override IEnumerable<string> CanCancelEnumerable
        {
            get
            {
                // AppearingAssetPage is the only name this list supplies to the base class.
                yield return "AppearingAssetPage";
            }
        }

        protected override async Task PlayerEventActionAsync()
        {
            // Started but not yet awaited, so the screen changes below run alongside the
            // transform.
            var transformTask = playerLayerContainer.SetTransformAsync("Floating");
            screenService.SetOrientationPortrait();
            screenService.RevertDefaultUiVisibility();
            await WaitForActionAsync(transformTask);
        }
    }
}
