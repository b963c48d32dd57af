/*
 * Handles the app going into the background by putting the player to sleep unless another feature
 * takes over. Cast handling is tried first; if it reports the pause as handled, nothing else
 * happens. On Android with picture-in-picture available, the player is also left running. In every
 * other case OnSleep is called, and all paths return a completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnAppPausedEvent : BasePlayerEvent
    {
        private readonly IPlayerService playerService;
        private readonly ICapService capService;
        private readonly IChromecastService chromecastService;
        private readonly IPictureInPictureService pictureInPictureService;

        public OnAppPausedEvent(
            IPlayerService playerService,
            ICapService capService,
            IChromecastService chromecastService,
            IPictureInPictureService pictureInPictureService)
        {
            this.playerService = playerService;
            this.capService = capService;
            this.chromecastService = chromecastService;
            this.pictureInPictureService = pictureInPictureService;
        }

        /// <summary>
        /// Names handed to the base class: DisappearingAssetPage and AppearingAssetPage.
        /// </summary>
        protected override IEnumerable<string> CantInvokeAfter
        {
            get
            {
                yield return "DisappearingAssetPage";
                yield return "AppearingAssetPage";
            }
        }

        protected override Task PlayerEventActionAsync()
        {
            // Called on every pause, before any other check; a true result ends the action here.
            if (chromecastService.HandleOnAppPaused())
                return Task.CompletedTask;

            // Both conditions must hold. On other platforms, or where picture-in-picture is
            // unavailable, control falls through to OnSleep.
            if (pictureInPictureService.IsAvailable() && Xamarin.Forms.Device.RuntimePlatform == "Android")
                return Task.CompletedTask;

            playerService.OnSleep();
            return Task.CompletedTask;
        }
    }
}
