/*
 * Tablet counterpart of the phone close handler. In one main-thread invocation it conditionally
 * resets container measurements, records a breadcrumb, awaits player destruction, invokes
 * ClosePlayer, and restores screen-on and UI visibility. Orientation is not changed here.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class ClosePlayerTabletEvent : BasePlayerEvent
    {
        private readonly IActionProvider actionProvider;
        private readonly IPlayerService playerService;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IScreenService screenService;
        private readonly ISentryClient sentryClient;

        public ClosePlayerTabletEvent(
            IActionProvider actionProvider,
            IPlayerService playerService,
            IPlayerManagerServiceXf playerManagerService,
            IPlayerMeasurementsProvider playerMeasurementsProvider,
            IScreenService screenService,
            ISentryClient sentryClient)
        {
            this.actionProvider = actionProvider;
            this.playerService = playerService;
            this.playerManagerService = playerManagerService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.screenService = screenService;
            this.sentryClient = sentryClient;
        }

        protected override async Task PlayerEventActionAsync()
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // The reset applies only when the current asset matches the last opened asset
                // page; a null on either side skips it.
                if (playerManagerService.LastOpenedAssetPageId != null &&
                    playerManagerService.CurrentAssetId != null &&
                    playerManagerService.LastOpenedAssetPageId.Equals(playerManagerService.CurrentAssetId))
                {
                    playerMeasurementsProvider.ResetContainerMeasurementsOnMainThread("Container");
                }

                sentryClient.AddTrail(new Breadcrumb("player.stop"));
                // An exception from DestroyAsync propagates out of the main-thread invocation and
                // skips the remaining steps, including turning keep-screen-on off.
                await playerService.DestroyAsync();
                actionProvider.Invoke("ClosePlayer");
                // Keep-screen-on is turned off only after the player is destroyed and the close
                // action has been invoked.
                screenService.KeepScreenOn(false);
                screenService.RevertDefaultUiVisibility();
            }).ConfigureAwait(false);
        }
    }
}
