/*
 * Handles the end of an incoming call on a tablet. It resumes the player and records a
 * "player.oncallend" breadcrumb, with no screen or layout changes. It overrides only
 * CantInvokeAfter, using the same two names as the phone version.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class OnIncommingCallEndTabletEvent : BasePlayerEvent
    {
        private readonly ICapService capService;
        private readonly IPlayerService playerService;
        private readonly ISentryClient sentryClient;

        public OnIncommingCallEndTabletEvent(ICapService capService, 
            IPlayerService playerService, ISentryClient sentryClient)
        {
            this.capService = capService;
            this.playerService = playerService;
            this.sentryClient = sentryClient;
        }

        /// <summary>
        /// The only list override in this class; CanCancelEnumerable is left to the base class.
        /// </summary>
        protected override IEnumerable<string> CantInvokeAfter => new List<string>()
        {
            "AppearingAssetPage", "OnAppResumed"
        };

        /// <summary>
        /// Not async: both calls run synchronously, and an already-completed task is returned.
        /// </summary>
        protected override Task PlayerEventActionAsync()
        {
            playerService.OnResume();
            sentryClient.AddTrail(new Breadcrumb("player.oncallend"));
            return Task.CompletedTask;
        }
    }
}
