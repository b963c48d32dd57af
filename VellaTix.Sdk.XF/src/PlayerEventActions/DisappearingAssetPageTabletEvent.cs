/*
 * Tablet version of moving the player to floating when the asset page disappears. It starts the
 * Floating transform, reverts UI visibility and then awaits the transform, without forcing
 * portrait.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class DisappearingAssetPageTabletEvent : BasePlayerEvent
    {
        private readonly IScreenService screenService;
        private readonly IPlayerLayerContainer playerLayerContainer;

        public DisappearingAssetPageTabletEvent(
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
                // AppearingAssetPage is the single name the base class receives from this list.
                yield return "AppearingAssetPage";
            }
        }

        protected override async Task PlayerEventActionAsync()
        {
            // The transform task is created before the UI change, so both proceed together before
            // the wait.
            var transformTask = playerLayerContainer.SetTransformAsync("Floating");
            screenService.RevertDefaultUiVisibility();
            await WaitForActionAsync(transformTask);
        }
    }
}
