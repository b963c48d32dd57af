/*
 * Handles a swipe on a phone that shrinks the player to floating mode. It forces portrait,
 * restores the default UI visibility, then starts the "Floating" transform and a back navigation
 * together. Both tasks are handed to the base class's wait. Its list overrides match the tablet
 * swipe handler.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class SwipeToFloatingCommandPhoneEvent : BasePlayerEvent
    {
        private readonly IScreenService screenService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly INavigationService navigationService;

        public SwipeToFloatingCommandPhoneEvent(INavigationService navigationService,
        IScreenService screenService, IPlayerLayerContainer playerLayerContainer)
        {
            this.screenService = screenService;
            this.playerLayerContainer = playerLayerContainer;
            this.navigationService = navigationService;
        }
         /// <summary>
         /// "DisappearingAssetPage" is the only name given to CantInvokeAfter here.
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
            // The two synchronous screen calls run before either task is created, unlike the
            // tablet version, which starts the tasks first and sets no orientation.
            screenService.SetOrientationPortrait();
            screenService.RevertDefaultUiVisibility();
            var t1 = playerLayerContainer.SetTransformAsync("Floating");
            // Starts the back navigation without awaiting it, so it runs concurrently with the
            // transform in t1.
            var t2 = navigationService.GoBackAsync();
            await WaitForActionAsync(t1, t2);
        }
    }
}
