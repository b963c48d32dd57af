/*
 * Handles the app returning to the foreground on a tablet by resuming the player unless another
 * feature takes over. The order is the reverse of the pause handler. The Android
 * picture-in-picture check comes first, so the cast handler is not consulted there. OnResume runs
 * only if neither check returns early.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnAppResumedTabletEvent : BasePlayerEvent
    {
        private readonly IPlayerService playerService;
        private readonly ICapService capService;
        private readonly IChromecastService chromecastService;
        private readonly IPictureInPictureService pictureInPictureService;

        public OnAppResumedTabletEvent(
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

        protected override IEnumerable<string> CantInvokeAfter
        {
            get
            {
                // AppearingAssetPage is the only name given to the base class.
                yield return "AppearingAssetPage";
            }
        }

        protected override Task PlayerEventActionAsync()
        {
            if (Xamarin.Forms.Device.RuntimePlatform == "Android" && pictureInPictureService.IsAvailable())
                return Task.CompletedTask;

            // Reached only off Android or without picture-in-picture; a true result skips
            // OnResume.
            if (chromecastService.HandleOnAppResumed())
                return Task.CompletedTask;

            playerService.OnResume();
            return Task.CompletedTask;
        }
    }
}
