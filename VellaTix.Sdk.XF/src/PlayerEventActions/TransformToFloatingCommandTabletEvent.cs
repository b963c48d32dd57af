/*
 * Handles the tablet command that moves the player to floating mode. It starts the "Floating"
 * transform and a back navigation, restores the default UI visibility while they run, and passes
 * both tasks to the base class's wait. Its body and list overrides are identical to the tablet
 * swipe handler, so changing one without the other makes the two paths behave differently.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class TransformToFloatingCommandTabletEvent : BasePlayerEvent
    {
        private readonly IScreenService screenService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly INavigationService navigationService;

        public TransformToFloatingCommandTabletEvent(INavigationService navigationService, IScreenService screenService, IPlayerLayerContainer playerLayerContainer)
        {
            this.screenService = screenService;
            this.playerLayerContainer = playerLayerContainer;
            this.navigationService = navigationService;
        }

         /// <summary>
         /// The same single CantInvokeAfter name as the swipe handlers.
         /// </summary>
         protected override IEnumerable<string> CantInvokeAfter => new List<string>()
        {
            "DisappearingAssetPage"
        };

        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "AppearingAssetPage", "OnFloatingPlayerClick"
        };

        protected override async Task PlayerEventActionAsync()
        {
            var t1 = playerLayerContainer.SetTransformAsync("Floating");
            var t2 = navigationService.GoBackAsync();
            // A synchronous call made after both tasks have been started, before they are awaited.
            screenService.RevertDefaultUiVisibility();
            await WaitForActionAsync(t1, t2);
        }
    }
}
