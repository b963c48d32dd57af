/*
 * Handles an incoming call starting to ring. It records a "player.oncallbegin" breadcrumb and puts
 * the player to sleep, with no layout or screen changes. It is the counterpart of the call-end
 * handlers, which call OnResume instead of OnSleep.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnIncommingCallRingEvent : BasePlayerEvent
    {
        private readonly IPlayerService playerService;
        private readonly ISentryClient sentryClient;
        private readonly ICapService capService;

        public OnIncommingCallRingEvent(IPlayerService playerService, ISentryClient sentryClient,
            ICapService capService
        )
        {
            this.playerService = playerService;
            this.sentryClient = sentryClient;
            this.capService = capService;
        }

        /// <summary>
        /// The names listed are the pause-side ones, "DisappearingAssetPage" and "OnAppPaused",
        /// mirroring the appear and resume names used by the call-end handlers.
        /// </summary>
        protected override IEnumerable<string> CantInvokeAfter => new List<string>()
        {
            "DisappearingAssetPage", "OnAppPaused"
        };

        protected override Task PlayerEventActionAsync()
        {
            // The breadcrumb is added before OnSleep, the reverse of the call-end order.
            sentryClient.AddTrail(new Breadcrumb("player.oncallbegin"));
            playerService.OnSleep();
            return Task.CompletedTask;
        }
    }
}
