/*
 * Handles a swipe on a tablet that shrinks the player to floating mode. It starts the "Floating"
 * transform and a back navigation, restores the default UI visibility while they run, and awaits
 * both tasks through the base class. It sets no orientation, unlike the phone version.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class SwipeToFloatingCommandTabletEvent : BasePlayerEvent
    {
        private readonly IScreenService screenService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly INavigationService navigationService;

        public SwipeToFloatingCommandTabletEvent(INavigationService navigationService,
        IScreenService screenService, IPlayerLayerContainer playerLayerContainer)
        {
            this.screenService = screenService;
            this.playerLayerContainer = playerLayerContainer;
            this.navigationService = navigationService;
        }

         /// <summary>
         /// Same single CantInvokeAfter name as the phone swipe handler.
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
            // The transform and the back navigation are both started before the UI visibility
            // call, so all three overlap.
            var t1 = playerLayerContainer.SetTransformAsync("Floating");
            var t2 = navigationService.GoBackAsync();
            screenService.RevertDefaultUiVisibility();
            // Waits on exactly two tasks, with no extra delay task.
            await WaitForActionAsync(t1, t2);
        }
    }
}
