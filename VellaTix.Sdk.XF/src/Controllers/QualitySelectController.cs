/*
 * Fills the track picker with the player's video qualities while the player scope is alive, and
 * applies a chosen quality through the player's track manager. Options are read only from the
 * concrete PlayerTrackManager.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.TracksManagers;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The video qualities of the stream playing ("automatic" first).
    /// </summary>
    public class QualitySelectController : TrackSelectController
    {
        private readonly IPlayerManagerServiceXf playerManagerService;

        public QualitySelectController(INavigationService navigationService, IPlayerManagerServiceXf playerManagerService) : base(navigationService)
        {
            this.playerManagerService = playerManagerService;
            if (playerManagerService.PlayerScopeIsLife)
            {
                // If the resolved manager is not a PlayerTrackManager, the cast yields null and
                // SetOptions receives null.
                SetOptions((playerManagerService.Resolve<IPlayerTrackManager>() as PlayerTrackManager)?.Qualities);
            }
        }

        /// <summary>
        /// The manager is resolved at selection time; if none resolves, the selection does nothing.
        /// </summary>
        protected override void Select(TrackModel track) => playerManagerService.Resolve<IPlayerTrackManager>()?.SelectQuality(track);
    }
}
