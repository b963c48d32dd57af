/*
 * Tears down the player when it is closed on a phone and returns the screen to its default state.
 * Every step runs in one main-thread invocation, in a fixed order. Container measurements are
 * reset only if the current asset is the one whose page was last opened. Then a breadcrumb is
 * recorded, player destruction is awaited and the ClosePlayer action is invoked. Finally
 * orientation, screen-on and UI visibility are reset.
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
    public class ClosePlayerPhoneEvent : BasePlayerEvent
    {
        private readonly IActionProvider actionProvider;
        private readonly IPlayerService playerService;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IScreenService screenService;
        private readonly ISentryClient sentryClient;

        public ClosePlayerPhoneEvent(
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
                // Both ids must be non-null before Equals is called. If either is null, or they
                // differ, the measurements are left alone.
                if (playerManagerService.LastOpenedAssetPageId != null &&
                    playerManagerService.CurrentAssetId != null &&
                    playerManagerService.LastOpenedAssetPageId.Equals(playerManagerService.CurrentAssetId))
                {
                    playerMeasurementsProvider.ResetContainerMeasurementsOnMainThread("Container");
                }

                sentryClient.AddTrail(new Breadcrumb("player.stop"));
                // Awaited before the ClosePlayer action, so that action runs only after
                // destruction finishes. If DestroyAsync throws, none of the later steps run.
                await playerService.DestroyAsync();
                actionProvider.Invoke("ClosePlayer");
                // Phones go back to portrait here; the tablet close handler has no such step.
                screenService.SetOrientationPortrait();
                screenService.KeepScreenOn(false);
                screenService.RevertDefaultUiVisibility();
            }).ConfigureAwait(false);
        }
    }
}
