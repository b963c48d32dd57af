/*
 * Handles a phone turning to landscape. It enters fullscreen mode and switches the player layer
 * container to the "Fullscreen" transform, passing that task to the base class's wait. On Android,
 * while picture-in-picture is active, it returns before doing either.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnLandscapeOrientationPhoneEvent : BasePlayerEvent
    {
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;
        private readonly IPictureInPictureService pictureInPictureService;

        public OnLandscapeOrientationPhoneEvent(IPlayerLayerContainer playerLayerContainer,
        IScreenService screenService, IPictureInPictureService pictureInPictureService)
        {
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
            this.pictureInPictureService = pictureInPictureService;
        }

        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "TransformToWindowedModeCommand", "OnBackButtonPressed",
            "DisappearingAssetPage"
        };

        protected override async Task PlayerEventActionAsync()
        {
            //bug: android fullscreen during PiP throws error
            if (pictureInPictureService.IsActive() && Device.RuntimePlatform == Device.Android) return;
            // Runs only when the check above did not return, and completes before the transform
            // task is created.
            screenService.EnterFullscreenMode();
            var t1 = playerLayerContainer.SetTransformAsync("Fullscreen");
            // The single transform task is the only thing the base wait receives.
            await WaitForActionAsync(t1);
        }
    }
}
