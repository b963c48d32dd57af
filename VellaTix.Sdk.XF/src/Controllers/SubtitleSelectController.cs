/*
 * Fills the track picker with subtitle tracks while the player scope is alive, and sends a chosen
 * track to the player's track manager.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The subtitles of the stream playing ("off" first).
    /// </summary>
    public class SubtitleSelectController : TrackSelectController
    {
        private readonly IPlayerManagerServiceXf playerManagerService;

        public SubtitleSelectController(INavigationService navigationService, IPlayerManagerServiceXf playerManagerService) : base(navigationService)
        {
            this.playerManagerService = playerManagerService;
            if (playerManagerService.PlayerScopeIsLife)
            {
                // The tracks come from ISubtitlesManager, while the selection below goes through
                // IPlayerTrackManager.
                SetOptions(playerManagerService.Resolve<Portable.TracksManagers.ISubtitlesManager>().Tracks);
            }
        }

        /// <summary>
        /// If no track manager resolves, the selection does nothing.
        /// </summary>
        protected override void Select(TrackModel track) => playerManagerService.Resolve<IPlayerTrackManager>()?.SelectSubtitles(track);
    }
}
