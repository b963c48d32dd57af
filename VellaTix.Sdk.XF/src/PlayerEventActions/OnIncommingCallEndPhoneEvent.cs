/*
 * Handles the end of an incoming call on a phone. It resumes the player and adds a
 * "player.oncallend" breadcrumb. When the container reports "Fullscreen", it re-enters fullscreen,
 * forces landscape through the sensor, waits two seconds through the base class, then calls
 * SetOrientationSensor. Besides the cancel list, it overrides CantInvokeAfter with two event
 * names.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnIncommingCallEndPhoneEvent : BasePlayerEvent
    {
        private readonly ICapService capService;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IPlayerService playerService;
        private readonly IScreenService screenService;
        private readonly ISentryClient sentryClient;

        public OnIncommingCallEndPhoneEvent(ICapService capService, IPlayerLayerContainer playerLayerContainer,
            IPlayerService playerService, IScreenService screenService, ISentryClient sentryClient)
        {
            this.capService = capService;
            this.playerLayerContainer = playerLayerContainer;
            this.playerService = playerService;
            this.screenService = screenService;
            this.sentryClient = sentryClient;
        }
        
        
        protected override IEnumerable<string> CanCancelEnumerable => new List<string>()
        {
            "TransformToWindowedModeCommand", "OnBackButtonPressed",
            "DisappearingAssetPage"
        };
        /// <summary>
        /// A second base-class hook, separate from CanCancelEnumerable; like it, a new list is
        /// built on each read.
        /// </summary>
        protected override IEnumerable<string> CantInvokeAfter => new List<string>()
        {
            "AppearingAssetPage", "OnAppResumed"
        };

        protected override async Task PlayerEventActionAsync()
        {
            // Resuming the player comes first, so it happens regardless of the player state
            // checked below.
            playerService.OnResume();
            sentryClient.AddTrail(new Breadcrumb("player.oncallend"));
            // An exact, case-sensitive string comparison; any other state, including null, skips
            // the fullscreen restore entirely.
            if (playerLayerContainer.CurrentPlayerState == "Fullscreen")
            {
                screenService.EnterFullscreenMode();
                screenService.SetOrientationSensorLandscape();
                // The 2000 ms delay is the only task handed to the base wait, and
                // SetOrientationSensorLandscape stays the last orientation call until it returns.
                await WaitForActionAsync(Task.Delay(2000));
                // Reached only after the two-second wait returns, replacing the forced landscape
                // setting.
                screenService.SetOrientationSensor();
            }
        }
    }
}
